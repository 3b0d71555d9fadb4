using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest {
	[Fact]
	public void SimpleFadeFadesInAndSimpleMoveMovesAfterItsDelayAndBackWhenHidden () {
		Image fade = Shown ("SimpleFade").GetComponent<Image> ();
		Transform move = Shown ("SimpleMove").transform;
		Assert.InRange (fade.color.a, 0, 0.1f);
		// At 0.4 s the move is still waiting out its delay; by 1.2 s it has reached 200 and the
		// fade is past half.
		Run ("wait 0.4");
		Assert.Equal (0, move.position.y);
		Run ("wait 0.8");
		Assert.Equal (200, move.position.y);
		Assert.InRange (fade.color.a, 0.5f, 0.7f);
		Run ("wait 1");
		Assert.Equal (1, fade.color.a);
		Run ("MainUIController OnClickPlay");
		Assert.Equal (0, move.position.y);
	}

	[Fact]
	public void SimpleRotateAndSimpleScaleGoBackAndForth () {
		Transform scale = Shown ("SimpleScale").transform;
		// Each bound starts beyond its expected value, so the first sample replaces both; 100
		// samples of 0.02 s cover two seconds.
		float most = 0, least = 2;
		for (int i = 0; i < 100; i++) {
			Run ("wait 0.02");
			most = System.Math.Max (most, scale.localScale.x);
			least = System.Math.Min (least, scale.localScale.x);
		}
		Assert.Equal (1.2f, most, 0.01f);
		Assert.Equal (1, least, 0.05f);
		Assert.Equal (scale.localScale.x, scale.localScale.y);
		Run ("MainUIController OnClickPlay");
		Transform gun = Shown ("primaryGuns3D1").transform;
		bool turnedRound = false, back = false;
		for (int i = 0; i < 200; i++) {
			Run ("wait 0.02");
			Assert.Equal (0, gun.rotation.x);
			Assert.Equal (0, gun.rotation.z);
			// w is the cosine of half the turn angle, so w below -0.99 means almost a full 360°
			// turn, and a later w above 0.5 means the gun is back within 120° of its start; x and
			// z staying 0 keep the turn about the y axis.
			turnedRound |= gun.rotation.w < -0.99f;
			back |= turnedRound && gun.rotation.w > 0.5f;
		}
		Assert.True (back);
	}

	[Fact]
	public void TyperWriterTypesOneCharacterPerTextTimer () {
		Assert.Equal ("E", TextOf ("TyperWriter"));
		Run ("wait 0.2");
		Assert.Equal ("Eve", TextOf ("TyperWriter"));
		Run ("wait 2");
		Assert.Equal ("Every shot counts", TextOf ("TyperWriter"));
	}

	[Fact]
	public void SoundPoolInitHandsTheNativePoolTheActivity () {
		Assert.Contains ("Android: new com.garvavex.soundpool.SoundPoool()", Printed);
		Assert.Contains ("Android: com.garvavex.soundpool.SoundPoool.initSound(com.unity3d.player.UnityPlayer.currentActivity)", Printed);
	}

	[Fact]
	public void MultiRezKeepsTheScreenAwakeAndTheCameraAt9By16 () {
		// The constructor's Start already set the timeout, so it is reset first to show that this
		// Start sets it; 0.5625 is 9/16.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		Program.Start (false);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal (0.5625f, Camera.main.aspect);
	}
}
