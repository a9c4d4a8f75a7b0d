/*
 * Runs the play scene each frame by polling the static GameManager counters and reacting when they
 * differ from its cached copies. A new score refreshes the label after a delay, a changed floor
 * count freezes the floor that was current, and each jump spawns a floor ahead, removes one behind
 * and adds points. Awake resets GameManager before Start reads the platform flags and counters it
 * sets. Start builds the first floors and, on mobile, shows an interstitial ad whose close
 * callbacks re-enable the title buttons that Start disabled on Android.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
	const string FLOORNAME = "Floor_";
	public	GameObject	_floorObject;
	public	AudioClip	_bgmAudio;				// BGM素材
	public	AudioClip	_scoreAudio;			// スコア素材

	private int		_score;						// スコア
	private UILabel	_playScore;					// 得点ラベル
	private int		_floorCount;				// 軌跡床番号
	private int		_jumpCount;					// ジャンプ番号
	private bool	_isBgm;						// BGM再生?

	
	void Awake()
	{
		GameManager.Initialize();

		// ローカライズ
		Localization localization = GameObject.Find("UI Root").GetComponent<Localization>();
		SystemLanguage lang = Application.systemLanguage;
		// Any language other than Japanese falls back to English, so the UI is always shown in one
		// of these two.
		if (lang != SystemLanguage.Japanese)
		{
			lang = SystemLanguage.English;
		}
		localization.currentLanguage = lang.ToString();

		// ハイスコア
		string key = GameManager.GetScoreKey();
		UILabel bestScore = GameObject.Find("BestScore").GetComponent<UILabel>();
		// PlayerPrefs gives 0 for a key never saved, so a first run shows 0.
		int record = PlayerPrefs.GetInt(key);
		bestScore.text = GameManager.Separator1000(record);
	}

	void Start()
	{
		// ゲームセンターログイン
		if ((GameManager._isSocialLogin == false) && (GameManager._isIOS == true))
		{
			Social.localUser.Authenticate(ProcessAuthentication);
		}

		// Cached after Initialize reset the counters, so Update reacts only to later changes.
		_score = GameManager._score;
		_playScore = GameObject.Find("PlayScore").GetComponent<UILabel>(); // 得点
		_playScore.text = "0";
		_floorCount = GameManager._floorCount;	// 軌跡床番号
		_jumpCount  = GameManager._jumpCount;	// ジャンプ番号

		// ヘルプ表示
		GameObject.Find("HelpJump").GetComponent<UISprite>().enabled = true;
		GameObject.Find("HelpDown").GetComponent<UISprite>().enabled = true;

		// 床生成
		for (int i = 0; i < 3; i++)
		{
			// Floors 0 to 2 exist before the first jump, and Update adds one more per jump.
			MakeFloor(i);
		}

		// 広告表示
		if ((GameManager._isIOS == true) || (GameManager._isAndroid == true))
		{
			GameObject adfurikun = GameObject.Find("AdfurikunUtility");
			if (adfurikun != null)
			{
				AdfurikunUtility script = adfurikun.GetComponent<AdfurikunUtility>();
				if (script != null)
				{
					// Buttons stay disabled until one of the ad callbacks below re-enables them.
					if (GameManager._isAndroid == true)
					{
						GameObject.Find("UITitle").SendMessage("ButtonEnabled", false); // 広告表示中はボタン無効
					}
					script.showIntersAd(gameObject, 0);
				}
			}
		}
	}
	
	void Update()
	{
		if (GameManager._score != _score)
		{
			_score = GameManager._score;
			StartCoroutine(UpdateScore());
		}

		// 残す床を移動開始
		if (GameManager._floorCount != _floorCount)
		{
			// The old cached number is used before it is updated, so the floor that was current
			// stops: a count going from 4 to 5 stops Floor_4.
			GameObject floor = GameObject.Find(FLOORNAME + _floorCount);
			FloorController controller = floor.GetComponent<FloorController>();
			controller.MoveStop();
			_floorCount = GameManager._floorCount;
		}

		// Every step here uses the count from before the jump: with an old count of 3, Floor_6 is
		// spawned and Floor_0 destroyed, keeping floors from three behind to three ahead.
		if (GameManager._jumpCount != _jumpCount)
		{
			// 足元床生成
			MakeFloor(_jumpCount + 3);

			// 足元床破棄
			int destroyNo = _jumpCount - 3;
			// This is negative for the first three jumps, where no floor below index 0 exists.
			if (destroyNo >= 0)
			{
				GameObject destroyFloor = GameObject.Find(FLOORNAME + destroyNo);
				GameObject.DestroyObject(destroyFloor);
			}

			// ヘルプ消す
			if (_jumpCount == 0)
			{
				GameObject.Find("HelpJump").GetComponent<UISprite>().enabled = false;
				GameObject.Find("HelpDown").GetComponent<UISprite>().enabled = false;
			}

			// ゲームを開始したら競争相手を消す
			if (_jumpCount == 5)
			{
				GameObject.DestroyObject(GameObject.Find("Fighter"));
			}

			_jumpCount = GameManager._jumpCount;
			// Raising GameManager._score here makes the score check above fire on the next frame.
			GameManager.Score();	// 得点加算
		}

		// エスケープキーでアプリ終了
		if (GameManager._isIOS == false)
		{
			if (Input.GetKey("escape"))
			{
				Application.Quit();
			}
		}
	}

	// ゲームセンターログイン
	void ProcessAuthentication(bool isSuccess)
	{
		GameManager._isSocialLogin = isSuccess;
	}

	/// <summary>
	/// 足場を生成
	/// </summary>
	void MakeFloor(int floor)
	{
		Vector3 pos = new Vector3(0, GameManager.GetFloorY(floor), GameManager.GetFloorZ(floor));
		// The Floor_N name lets Update find this floor again by its index.
		GameObject instance = (GameObject)Instantiate(_floorObject, pos, Quaternion.identity);
		instance.name = FLOORNAME + floor;
	}

	IEnumerator UpdateScore()
	{
		// The label reads GameManager._score after the wait, so it shows the latest value even if
		// the score changed during the delay.
		yield return new WaitForSeconds(0.5f);
		_playScore.text = GameManager.Separator1000(GameManager._score);
		audio.PlayOneShot(_scoreAudio);
	}

	// BGM再生
	public void BGMPlay()
	{
		// Only the first call sets up the looped clip at volume 0.2; later calls just Play, which
		// resumes after BGMPause or restarts after BGMStop.
		if (_isBgm == false)
		{
			_isBgm = true;
			audio.clip = _bgmAudio;
			audio.loop = true;
			audio.volume = 0.2f;
		}
		audio.Play();
	}

	// BGM停止
	public void BGMStop()
	{
		audio.Stop();
	}

	// BGM一時停止
	public void BGMPause()
	{
		audio.Pause();
	}

	/// <summary>
	/// インタースティシャル広告呼び出し(カスタムレイアウト)
	/// </summary>
	/// <param name="index">広告ID</param>
	void AdfurikunIntersAdCustomClose(int index)
	{
		// 広告表示中にボタンが押せなくなるのでここでボタン有効化
		GameObject.Find("UITitle").SendMessage("ButtonEnabled", true);
	}

	/// <summary>
	/// インタースティシャル広告呼び出し(テンプレートレイアウト)
	/// </summary>
	/// <param name="index">広告ID</param>
	void AdfurikunIntersAdClose(int index)
	{
		// 広告表示中にボタンが押せなくなるのでここでボタン有効化
		GameObject.Find("UITitle").SendMessage("ButtonEnabled", true);
	}

	/// <summary>
	/// インタースティシャル広告がアニメーション再生中に呼ばれる
	/// </summary>
	void AdfurikunIntersAdNotDisplayed()
	{
		// 広告表示中にボタンが押せなくなるのでここでボタン有効化
		GameObject.Find("UITitle").SendMessage("ButtonEnabled", true);
	}
}
