using UnityEngine;

public class EndController : MonoBehaviour {
	// 終了画面: the result stays hidden until the end screen opens
	void Open () {
		GameObject.Find("ResultScore").GetComponent<UILabel>().enabled = true;
	}
}
