/*
 * Checks how floors copied from the GameController's floor prefab take their speed, slide range
 * and width from GameManager's floor count and course, and how MoveStop judges a landing. Each
 * case relaunches the scene through Play, sets the static counts, copies the prefab below and
 * ahead of the start, and steps one frame so the copy's behaviours have started before their
 * private fields are read by reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class FloorControllerTests
{
	// A floor made as the game makes them, once the given number of floors has been landed on.
	static FloorController Floor(int floorCount, bool hard)
	{
		Play.Launch();
		GameManager._floorCount = floorCount;
		GameManager._isHard = hard;
		GameObject prefab = GameObject.FindWithTag("MainCamera").GetComponent<GameController>()._floorObject;
		GameObject floor = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, -3, 2.5f), Quaternion.identity);
		Scene.Step();
		return floor.GetComponent<FloorController>();
	}

	static float Field(FloorController floor, string name)
	{
		return (float)typeof(FloorController).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(floor);
	}

	[Fact]
	public void LevelRaisesSpeedAndRangeEveryFiveFloors()
	{
		foreach ((int count, float slowest, float range) in new[] { (1, 2f, 1.5f), (2, 2f, 2f), (7, 2.5f, 2.5f), (12, 3f, 3f) })
		{
			FloorController floor = Floor(count, false);
			float speed = Field(floor, "_speed");
			// Speed is drawn from a range: exactly 2 at the first floor, otherwise up to half a
			// unit above the slowest.
			Assert.InRange(speed, slowest, (count < 2) ? 2f : slowest + 0.5f);
			Assert.Equal(range, Field(floor, "_xRange"));
			Assert.Equal(3f, floor.transform.localScale.x);
			// It slides at that speed, and turns back past its range.
			floor.transform.position = new Vector3(range + 0.1f, -3, 2.5f);
			Scene.Step();
			// One frame is 1/60 s, so past its range it moves back by speed / 60: at count 1, x
			// goes from 1.6 to 1.6 - 2 / 60 ≈ 1.5667.
			Assert.Equal(range + 0.1f - speed / 60, floor.transform.position.x, 4);
		}
	}

	[Fact]
	public void HardCourseNarrowsFloorsFromLevelOne()
	{
		Assert.Equal(3f, Floor(1, true).transform.localScale.x);
		Assert.InRange(Floor(7, true).transform.localScale.x, 2.4f, 3f);
	}

	[Fact]
	public void MoveStopJudgesCentredLandingsOnTheHardCourse()
	{
		FloorController floor = Floor(0, true);
		GameManager._comboCount = 4;
		// On the hard course 0.3 off centre counts as good and raises the combo, 0.4 does not; on
		// the normal course even a centred landing is not good.
		floor.transform.position = new Vector3(0.3f, -3, 2.5f);
		floor.MoveStop();
		Assert.True(GameManager._isGood);
		Assert.Equal(5, GameManager._comboCount);
		Assert.Equal(-2.5f, GameObject.FindWithTag("Spotlight").transform.position.y);
		Assert.Contains("sound: good\nsound: combo", Play.Out.ToString());
		Scene.Step();
		// After MoveStop the floor stays where it stopped through the next frame.
		Assert.Equal(0.3f, floor.transform.position.x);

		floor = Floor(0, true);
		floor.transform.position = new Vector3(0.4f, -3, 2.5f);
		floor.MoveStop();
		Assert.False(GameManager._isGood);
		Assert.Equal(0, GameManager._comboCount);

		floor = Floor(0, false);
		GameManager._comboCount = 2;
		floor.transform.position = new Vector3(0, -3, 2.5f);
		floor.MoveStop();
		Assert.False(GameManager._isGood);
		Assert.Equal(0, GameManager._comboCount);
	}
}
