/*
 * Free-time level type: mode is fixed to FreeTime and levelTime to 0, and the star thresholds come
 * from the two Inspector fields. Getters write the value into the base property before returning
 * it, and setters ignore the value assigned.
 */
using UnityEngine;

public class LevelFreeTime : Level {


	public int timeFor3Star;
	public int timeFor2Star;
	public override LevelMode mode{ 
		get{
			return base.mode = LevelMode.FreeTime;
		}

		set{
			base.mode = LevelMode.FreeTime;
		}
	}
	public override int levelTime{ 
		get{
			return base.levelTime = 0;
		}

		set{
			base.levelTime = 0;
		}
	}
	public override int time3Star{ 
		get{
			return base.time3Star = timeFor3Star;
		}

		set{
			base.time3Star = timeFor3Star;
		}
	}
	public override int time2Star{ 
		get{
			return base.time2Star = timeFor2Star;
		}

		set{
			base.time2Star = timeFor2Star;
		}
	}

}
