/*
 * Handles the title screen's button messages: starting play switches the UI, starts the music and
 * sets the start flag, and ButtonEnabled turns the three buttons' input on or off and mutes or
 * restores their click sound.
 */
using UnityEngine;

public class TitleController : MonoBehaviour {
	// スタートボタン
	void OnStart() {
		GameManager.ChangeUI(GameManager.UITYPES.PLAY);
		GameObject.FindWithTag("MainCamera").GetComponent<GameController>().BGMPlay();
		GameManager._isStart = true;
	}

	// ランキングボタン
	void OnRanking() {
		GameManager.ShowLeaderboard();
	}

	public void ButtonEnabled(bool isEnabled) {
		float f = isEnabled ? 1 : 0;
		
		string[] buttons = {"StartButton", "RankingButton", "SfButton"};
		foreach (string str in buttons) {
			GameObject obj = GameObject.Find(str);
			obj.GetComponent<UIButton>().enabled = isEnabled;
			obj.GetComponent<UIButtonMessage>().enabled = isEnabled;
			obj.GetComponent<UIPlaySound>().volume = f;
		}
	}
}
