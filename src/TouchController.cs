using UnityEngine;

public class TouchController : MonoBehaviour {
	private int _touchLimit;

	// Use this for initialization
	void Start () {
		UIWidget w = GetComponent<UIWidget>();
		
		Color c = w.color;
		c.a = 0.0f;
		w.color = c;
	}
	
	// Update is called once per frame
	void Update () {
		// A touch stays set for two frames after the press, then is cleared, so a held press never
		// repeats a jump.
		if (_touchLimit > 1) {
			GameManager._isTouch = false;
		}
		_touchLimit++;
	}
	
	void OnPress(bool isDown) {
		if (isDown) {
			_touchLimit = 0;
			GameManager._isTouch = true;
		}
	}
}
