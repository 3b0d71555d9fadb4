/*
 * Per-level data kept on each level object: kill rewards, start message, an Inspector-editable
 * list of enemy waves, headshot target, star cash and player spawn. Mode and timing are virtual so
 * each level type supplies them.
 */
using System;
using UnityEngine;

public enum LevelMode
{
	FreeTime,
	TimeTrial
}

public abstract class Level : MonoBehaviour {
	public int rewardFor1HeadShot = 100;
	public int rewardFor1SavedFriendly = 50;
	public string LevelStartMessage;

	[Serializable]
	public class Wave{
		public GameObject waveParent;
		public int levelsEnemy;
		public int levelsFriendly;
	}
	public Wave[] levelsWave;
	public int headShotCount;
	public int cashFor1Star;
	public Transform playerStartPosition;
	public virtual LevelMode mode{ get; set; }
	public virtual int levelTime{ get; set; }
	public virtual int time3Star{ get; set; }
	public virtual int time2Star{ get; set; }
}
