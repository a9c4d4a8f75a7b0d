/*
 * Plays the game scene through as a player would and checks the on-screen labels, the saved scores
 * and the lines the game prints, read through `Printed`. Each test begins with `Play.Launch`,
 * which takes an optional OS string and locale. `Scene.Step` presses a named button or key.
 * `Play.Jump` and `Play.Frames` advance play. From the asserted scores and screens, `Jump(0)` is a
 * landing and `Jump(10)` is a miss.
 */
using UnityEngine;
using Xunit;

// Rounds played through the scene as a player would.
public class PlayThroughTests
{
	/// <summary>
	/// OS strings passed as the first argument of `Play.Launch`, so the round runs as that phone
	/// platform instead of the default.
	/// </summary>
	const string Android = "Android OS 4.4.2 / API-19";
	const string IOS = "iPhone OS 8.1";

	/// <summary>
	/// Everything printed so far, so the tests can match exact substrings with newlines.
	/// </summary>
	static string Printed { get { return Play.Out.ToString(); } }

	static GameController Game { get { return GameObject.FindWithTag("MainCamera").GetComponent<GameController>(); } }

	[Fact]
	public void LaunchShowsTheTitleInTheLanguageWithTheFirstFloors()
	{
		Play.Launch();
		Assert.Equal("UITitle", Scene.Screen());
		Assert.Contains("language: English\nBestScore: 0\n", Printed);
		Assert.Contains("PlayScore: 0\nHelpJump on\nHelpDown on\n", Printed);
		// Before play starts, `Floor_2` is the farthest floor, 7.5 ahead and 9 below, and
		// `Floor_3` does not exist yet.
		Assert.Equal(7.5f, GameObject.Find("Floor_2").transform.position.z);
		Assert.Equal(-9f, GameObject.Find("Floor_2").transform.position.y);
		Assert.Null(GameObject.Find("Floor_3"));
		Play.Launch(null, "ja_JP.UTF-8");
		Assert.Contains("language: Japanese", Printed);
		// A locale with no Japanese prefix, such as French here, falls back to English.
		Play.Launch(null, "fr_FR.UTF-8");
		Assert.Contains("language: English", Printed);
	}

	[Fact]
	public void StartButtonStartsARoundWithTheMusic()
	{
		Play.Launch();
		Scene.Step("StartButton");
		Assert.Equal("UIPlay", Scene.Screen());
		Assert.True(GameManager._isStart);
		Assert.Contains("play: bgm\nsound: click\n", Printed);
	}

	[Fact]
	public void ALandingStopsTheFloorAndScoresHalfASecondLater()
	{
		Play.Launch();
		Scene.Step("StartButton");
		Play.Jump(0);
		Play.Frames(2);
		// The score counts at once, but the `PlayScore` label stays "0" through 27 frames and
		// shows "1,000", with thousands grouped, by 37 frames.
		Assert.Equal(1000, GameManager._score);
		Assert.NotNull(GameObject.Find("Floor_3"));
		Assert.False(GameObject.Find("HelpJump").GetComponent<UISprite>().enabled);
		float x = GameObject.Find("Floor_0").transform.position.x;
		Play.Frames(25);
		// After a landing the landed floor stops moving sideways.
		Assert.Equal(x, GameObject.Find("Floor_0").transform.position.x);
		Assert.Equal("0", Play.Label("PlayScore").text);
		Play.Frames(10);
		Assert.Equal("1,000", Play.Label("PlayScore").text);
		Assert.Contains("sound: down\n", Printed);
		Assert.Contains("PlayScore: 1,000\nsound: score\n", Printed);

		// Four more landings make five in the loop's wake. That removes `Floor_1`, spawns
		// `Floor_7` and brings in a `Fighter`, which the sixth landing clears for 6000 in all.
		for (int i = 1; i < 5; i++)
		{
			Play.Jump(0);
		}
		Play.Frames(2);
		Assert.Null(GameObject.Find("Floor_1"));
		Assert.NotNull(GameObject.Find("Floor_7"));
		Assert.NotNull(GameObject.Find("Fighter"));
		Play.Jump(0);
		Play.Frames(2);
		Assert.Null(GameObject.Find("Fighter"));
		Assert.Equal(6000, GameManager._score);
	}

	[Fact]
	public void HardCourseAddsComboBonusesAndKeepsItsOwnBest()
	{
		Play.Launch();
		GameManager._isHard = true;
		Scene.Step("StartButton");
		Play.Jump(0);
		Play.Jump(0);
		Play.Jump(0);
		Play.Frames(2);
		// On the hard course, consecutive exact landings add 1000, then 2000, then 3000 for 6000.
		// The spotlight follows the next floor's depth.
		Assert.Equal(1000 + 2000 + 3000, GameManager._score);
		Assert.Contains("sound: good", Printed);
		Assert.Equal(GameObject.Find("Floor_2").transform.position.z, GameObject.FindWithTag("Spotlight").transform.position.z);
		Play.Jump(1);
		Play.Frames(2);
		// `Jump(1)` still lands but adds only 1000, taking 6000 to 7000.
		Assert.Equal(7000, GameManager._score);
		Play.Jump(10);
		// The hard best is stored under its own key, and the normal best stays 0.
		Assert.Equal(7000, PlayerPrefs.GetInt("KEY_BESTSCOREHARD"));
		Assert.Equal(0, PlayerPrefs.GetInt("KEY_BESTSCORE"));
	}

	[Fact]
	public void AMissEndsTheRoundAndKeepsTheBestScore()
	{
		Play.Launch();
		Scene.Step("StartButton");
		Play.Jump(0);
		Play.Jump(10);
		Assert.Equal("UIFall", Scene.Screen());
		Assert.Contains("EndBestScoreText: NEW RECORD\nstop: bgm\n", Printed);
		// The result score is printed only once the fall screen gives way to `UIEnd`, about 60
		// frames later.
		Assert.DoesNotContain("ResultScore", Printed);
		Play.Frames(2);
		Assert.Contains("sound: fall\n", Printed);
		Play.Frames(60);
		Assert.Equal("UIEnd", Scene.Screen());
		Assert.Contains("ResultScore: 1,000\n", Printed);

		// After the relaunch the 1,000 best is still shown, and a missed round below it prints no
		// new record.
		Play.Launch(null, "en_US.UTF-8", true);
		Assert.Contains("BestScore: 1,000\n", Printed);
		Play.Jump(10);
		Assert.DoesNotContain("NEW RECORD", Printed);
		Assert.Equal(1000, PlayerPrefs.GetInt("KEY_BESTSCORE"));
	}

	[Fact]
	public void RankingButtonShowsTheLeaderboardOnPhonesOnly()
	{
		Play.Launch();
		Scene.Step("RankingButton");
		Assert.DoesNotContain("Game Center", Printed);
		Assert.DoesNotContain("Java", Printed);
		Play.Launch(IOS);
		Scene.Step("RankingButton");
		Assert.Contains("Game Center: leaderboards", Printed);
		Play.Launch(Android);
		// On Android an interstitial ad shows first. Buttons work only after it is closed.
		Play.Until(() => Printed.Contains("ad: interstitial 0 closed"));
		Scene.Step("RankingButton");
		Assert.Contains("GFRankingController.show(com.unity3d.player.UnityPlayer.currentActivity, ", Printed);
	}

	[Fact]
	public void PhonesSignInShowTheAdAndSendTheScore()
	{
		Play.Launch();
		Assert.DoesNotContain("ad:", Printed);
		Assert.DoesNotContain("Game Center", Printed);

		Play.Launch(IOS);
		Assert.Contains("Game Center: local player signed in", Printed);
		Scene.Step("StartButton");
		Play.Jump(0);
		Play.Jump(10);
		Assert.Contains("Game Center: 1000 reported to ", Printed);

		Play.Launch(Android);
		Assert.Contains("ad: interstitial 0 shows", Printed);
		Scene.Step("StartButton");
		Assert.Equal("UITitle", Scene.Screen());
		// While the ad is open, pressing start neither changes the screen nor plays the click.
		Assert.DoesNotContain("click", Printed);
		Play.Until(() => Printed.Contains("ad: interstitial 0 closed"));
		Scene.Step("StartButton");
		Assert.Equal("UIPlay", Scene.Screen());
		Play.Jump(0);
		Play.Jump(10);
		Assert.Contains("GFRankingController.getIncetance().sendScore([", Printed);
		Assert.Contains("], [1000])", Printed);
	}

	[Fact]
	public void TheCameraFollowsSwingsAfterLandingsAndStopsInALongFall()
	{
		Play.Launch();
		Scene.Step("StartButton");
		SmoothFollow follow = GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>();
		Play.Jump(0);
		Play.Until(() => GameManager._isTap);
		Vector3 player = GameObject.Find("Player").transform.position;
		Assert.Equal(-170f, follow.lookAtAngle);
		// After a landing the camera sits 4 to 7 units behind the player, above it, at a -170 look
		// angle.
		Assert.InRange(follow.transform.position.z, player.z - 7, player.z - 4);
		Assert.True(follow.transform.position.y > player.y);
		Play.Jump(10);
		// In a long fall the follow script turns off and the camera freezes while the player drops
		// more than 1000 below floor 1.
		Play.Until(() => !follow.enabled);
		Vector3 stopped = follow.transform.position;
		Play.Frames(5);
		Assert.Equal(stopped, follow.transform.position);
		Assert.True(GameObject.Find("Player").transform.position.y < GameManager.GetFloorY(1) - 1000);
	}

	[Fact]
	public void TheMusicPlaysStopsAndPauses()
	{
		Play.Launch();
		Game.BGMPlay();
		Game.BGMPause();
		Game.BGMPlay();
		Game.BGMStop();
		Assert.Contains("play: bgm\npause: bgm\nplay: bgm\nstop: bgm\n", Printed);
		// Music is set to loop.
		Assert.True(Game.audio.loop);
	}

	[Fact]
	public void EscapeQuitsButNotOnIOS()
	{
		Play.Launch(IOS);
		// On iOS escape does nothing. On the default platform it quits.
		Scene.Step("escape");
		Assert.False(Engine.quit);
		Play.Launch();
		Scene.Step("escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ATouchLastsTwoFrames()
	{
		Play.Launch();
		// An empty step name is a touch. `_isTouch` holds for two steps, spawns a tap particle,
		// and clears on the third.
		Scene.Step("");
		Assert.True(GameManager._isTouch);
		Scene.Step();
		Assert.True(GameManager._isTouch);
		Assert.NotNull(GameObject.Find("TapParticle(Clone)"));
		Scene.Step();
		Assert.False(GameManager._isTouch);
	}
}
