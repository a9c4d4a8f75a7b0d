/*
 * Checks GameManager's static helpers: floor placement, score and combo, number grouping and the
 * best-score key per course, the screen swap, the camera angle cycle, and that a score of zero is
 * not sent on. The tests that touch the scene launch it through Play first; the others set only
 * the statics they read.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class GameManagerTests
{
	[Fact]
	public void FloorsStepDownAndForward()
	{
		// Floor n sits at y = -3 * (n + 1) and z = 2.5 * (n + 1): floor 2 is at -9 and 7.5.
		Assert.Equal(-3f, GameManager.GetFloorY(0));
		Assert.Equal(-9f, GameManager.GetFloorY(2));
		Assert.Equal(2.5f, GameManager.GetFloorZ(0));
		Assert.Equal(7.5f, GameManager.GetFloorZ(2));
	}

	[Fact]
	public void ScoreAddsTheComboBonusAndComboIsMaxFromFive()
	{
		GameManager._score = 0;
		// The running totals 1000, 2000, 5000 mean the three calls add 1000, 1000 and 3000.
		foreach ((int combo, int total) in new[] { (0, 1000), (1, 2000), (3, 5000) })
		{
			GameManager._comboCount = combo;
			GameManager.Score();
			Assert.Equal(total, GameManager._score);
		}
		GameManager._comboCount = 4;
		Assert.False(GameManager.IsMaxCombo());
		GameManager._comboCount = 6;
		Assert.True(GameManager.IsMaxCombo());
	}

	[Fact]
	public void ScoresAreGroupedInThousandsAndKeptPerCourse()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal("1,234,567", GameManager.Separator1000(1234567));
		GameManager._isHard = true;
		Assert.Equal("KEY_BESTSCOREHARD", GameManager.GetScoreKey());
		GameManager._isHard = false;
		Assert.Equal("KEY_BESTSCORE", GameManager.GetScoreKey());
	}

	[Fact]
	public void ChangeUISwapsTheScreenInViewWithTheTarget()
	{
		Play.Launch();
		GameManager.ChangeUI(GameManager.UITYPES.PLAY);
		Assert.Equal("UIPlay", Scene.Screen());
		Assert.Equal(1000, GameObject.Find("UITitle").transform.position.x);
		GameManager.ChangeUI(GameManager.UITYPES.END);
		Assert.Equal("UIEnd", Scene.Screen());
		Assert.Equal(4000, GameObject.Find("UIPlay").transform.position.x);
	}

	[Fact]
	public void CameraAngleCyclesAndWraps()
	{
		Play.Launch();
		SmoothFollow camera = GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>();
		GameManager.ChangeCamera(3);
		Assert.Equal(-150f, camera.lookAtAngle);
		GameManager.ChangeCamera(5);
		// From angle 5, the call with no argument wraps to 0 and the camera's angle returns to
		// -180.
		GameManager.ChangeCamera();
		Assert.Equal(0, GameManager._angleNo);
		Assert.Equal(-180f, camera.lookAtAngle);
	}

	[Fact]
	public void AScoreOfZeroIsNotSubmitted()
	{
		// An Android system string, so the score goes out through the Java bridge, whose calls the
		// stub prints.
		Play.Launch("Android OS 4.4.2 / API-19");
		GameManager.SubmitScore(0);
		Assert.DoesNotContain("sendScore", Play.Out.ToString());
		GameManager.SubmitScore(1);
		Assert.Contains("sendScore(", Play.Out.ToString());
	}
}
