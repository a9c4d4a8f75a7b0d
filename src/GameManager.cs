/*
 * Holds the game's shared state in static fields that scene scripts poll and write, along with
 * helpers for floor layout, scoring, number formatting, screen switching, camera angle and
 * leaderboards. Initialize resets the per-run fields and detects the platform from the OS string;
 * it leaves _uiType, _angleNo and _isSocialLogin as they were. Screens are switched by swapping
 * the world positions of named UI objects. Leaderboard calls go through the Social API on iOS and
 * a Java ranking class on Android, and do nothing on other platforms.
 */
using UnityEngine;

// ゲーム進行の管理
public static class GameManager
{
	// キー
	const string BESTSCORE		= "KEY_BESTSCORE";		// ベストスコア
	const string BESTSCOREHARD	= "KEY_BESTSCOREHARD";	// ベストスコア(上級)
	const string GAMECENTER		= "com.drasato.jumpdown2100.worldranking";

	// UI
	public  enum UITYPES{ TITLE = 0, PLAY, PAUSE, FALL, END };							// UI種別
	const string SCOREBOARD		= "com.drasato.jumpdown2100.worldranking";

	const  float FLOORY		= 3.0f;		// 足場の高低差
	const  float FLOORZ		= 2.5f;		// 足場の進行方向距離

	public static bool _isSocialLogin;			// ソーシャルログイン?
	public static bool _isExchanger;			// 削除交換フラグ
	public static bool _isIOS;					// どっち?
	public static bool _isAndroid;
	public static bool _isHard;					// 上級コース?
	public static bool _isStart;				// ゲーム開始?
	public static bool _isTouch;				// 画面に触れた?
	public static bool _isTap;					// 画面をすばやくタップ?

	public static int  _score;					// ゲームの得点
	public static bool _isBestScore;			// 最高点更新?

	public static int _jumpCount;				// ジャンプ回数
	public static int _floorCount;				// 足場計
	public static bool _isFall;					// 落下中?
	public static bool _isGrounded;				// 足場に着地中?

	public static bool _isGood;
	public static int _comboCount;				// コンボ数
	public static int _uiType;					// UI種別
	public static int _angleNo = 0;

	static System.Action<bool>	_loginCallback;	// ログインの戻り先

	// ゲーム開始前に1度だけ呼ばれる
	public static void Initialize()
	{
		_isHard		= false;
		_isStart	= false;
		_isTouch	= false;
		_isTap		= false;

		_score		= 0;
		_isBestScore = false;

		_jumpCount	= 0;
		_floorCount = 0;
		_isFall		= false;
		_isGrounded = false;

		_isGood		= false;
		_comboCount = 0;
		// Swaps from whatever screen was shown last back to the title.
		ChangeUI(UITYPES.TITLE);

		// These flags are set after ChangeUI, and any other OS string leaves both of them false.
		_isIOS = SystemInfo.operatingSystem.Contains("iPhone");
		_isAndroid = SystemInfo.operatingSystem.Contains("Android");
	}

	public static float GetFloorY(int floor)
	{
		// Floor 0 sits at -3 and each later floor 3 lower: floor 2 gives -(3 + 6) = -9.
		return -(FLOORY + FLOORY * floor);
	}

	public static float GetFloorZ(int floor)
	{
		// Floor 0 is at 2.5 and each later floor 2.5 further on, so floor 2 is at 7.5.
		return FLOORZ * (floor + 1);
	}

	public static bool IsMaxCombo()
	{
		const int MAXCOMBO = 5;
		return _comboCount >= MAXCOMBO;
	}

	public static void Score()
	{
		const int SCORE = 1000;

		int comboScore = 0;
		if (_comboCount > 0)
		{
			// A combo of 0 or 1 adds nothing; a combo of 3 adds 2000, so that jump scores 3000.
			comboScore = SCORE * (_comboCount - 1);
		}
		_score += SCORE + comboScore;
	}

	public static string Separator1000(int num)
	{
		// 1234567 becomes 1,234,567 in a culture that groups with commas, and 0 prints as 0.
		return string.Format("{0:#,0}", num);
	}

	public static string GetScoreKey()
	{
		return (_isHard == true) ? BESTSCOREHARD : BESTSCORE;
	}

	// UIタイプ切り替え
	public static void ChangeUI(UITYPES uiType)
	{
		string[] uiNames = { "UITitle", "UIPlay", "UIPause", "UIFall", "UIEnd" };
		int type = (int)uiType;
		// _uiType still names the screen being shown, so swapping its position with the target's
		// moves the target into view; when both are the same screen, nothing moves.
		GameObject from = GameObject.Find(uiNames[_uiType]);
		Vector3 fromPosition = from.transform.position;
		GameObject to = GameObject.Find(uiNames[type]);
		Vector3 toPosition = to.transform.position;
		from.transform.position = toPosition;
		to.transform.position = fromPosition;
		_uiType = type;
	}

	// カメラ角度切り替え
	public static void ChangeCamera(int angleNo = -1)
	{
		// The six angles sweep from -180 to -150 and back again, so stepping through them rocks
		// the view.
		float[] lookAtAngle = { -180.0f, -170.0f, -160.0f, -150.0f, -160.0f,  -170.0f };

		if (angleNo >= 0)
		{
			_angleNo = angleNo;
		}
		else
		{
			_angleNo++;
			// Without an argument the index steps forward and wraps from 5 back to 0.
			if (_angleNo > 5)
			{
				_angleNo = 0;
			}
		}

		SmoothFollow script = GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>();
		script.lookAtAngle = lookAtAngle[_angleNo];
	}

	// ランキング表示
	public static void ShowLeaderboard()
	{
		if (_isIOS == true)
		{
			// iOSランキング表示
			Social.ShowLeaderboardUI();
		}
		else if (_isAndroid == true)
		{
			AndroidJavaClass rankController		= new AndroidJavaClass("jp.basicinc.gamefeat.ranking.android.sdk.controller.GFRankingController");
			AndroidJavaClass unityPlayer		= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity	= unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			rankController.CallStatic("show", currentActivity, SCOREBOARD);
		}
	}

	// スコア送信
	public static void SubmitScore(int score)
	{
		// Zero or negative scores are never sent.
		if (score > 0)
		{
			if (_isIOS == true)
			{
				// On iOS a score is sent only after a successful login in GameController, and the
				// result is ignored.
				if (_isSocialLogin == true)
				{
					// 送信
					Social.ReportScore(score, SCOREBOARD, (bool isSuccess) =>
					{
					});
				}
			}
			else if (_isAndroid == true)
			{
				AndroidJavaClass		rankController		= new AndroidJavaClass("jp.basicinc.gamefeat.ranking.android.sdk.controller.GFRankingController");
				AndroidJavaClass		unityPlayer			= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject		currentActivity		= unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject androidClass = rankController.CallStatic<AndroidJavaObject>("getIncetance", currentActivity);

				string[] boards = new string[] { SCOREBOARD };
				// Each score is passed as a string at the same index as its board in the boards
				// array.
				string[] submitScore = new string[] { "" + score };
				androidClass.Call("sendScore", boards, submitScore);
			}
		}
	}
}
