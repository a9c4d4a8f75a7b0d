/*
 * Fades the tap prompt while GameManager._isTap is set, cycling alpha from 1 down to 0.5, and dims
 * it to 0.2 otherwise, spawning one tap particle each time the flag turns false.
 */
using UnityEngine;

public class TapController : MonoBehaviour {
	public GameObject _tapParticle;
	
	private UIWidget _widget;
	private bool _isParticle;

	// Use this for initialization
	void Start () {
		_isParticle = false;
		_widget = GetComponent<UIWidget>();
	}
	
	// Update is called once per frame
	void Update () {
		Color c = _widget.color;
		
		// 透明度
		if (GameManager._isTap) {
			if (c.a <= 0.5f) {
				c.a = 1;
			}else{
				// At 0.002 per frame, one fade from 1 to 0.5 takes 250 frames.
				c.a -= 0.002f;
			}
			_isParticle = false;
		}else{
			c.a = 0.2f;
			
			if (!_isParticle) {
				_isParticle = true;
				
				GameObject ins = (GameObject)Instantiate(_tapParticle, _widget.transform.position , Quaternion.identity);
    			Destroy(ins, 1f);
			}
		}
		
		_widget.color = c;
	}
}
