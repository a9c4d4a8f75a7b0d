/*
 * Drives a floor that slides back and forth along x and judges where it is stopped. Start sizes it
 * by level, Update bounces it between -_xRange and _xRange, and MoveStop freezes it and writes the
 * good or combo result into GameManager.
 */
using UnityEngine;

public class FloorController : MonoBehaviour {
	public AudioClip _goodAudio;
	public AudioClip _comboAudio;

	private float _speed;
	private float _xRange;
	private float _xSize;
	private bool _isReverse;
	private bool _isMove;

	// Use this for initialization
	void Start () {
		SetLevel();
		
		// Random starting direction, left or right with equal chance.
		_isReverse = (Random.Range(0, 2) == 1);
		_isMove = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (_isMove) {
			Vector3 v = transform.position;
			// The bounds are checked before moving, so the floor can pass a bound by one frame's
			// step before it turns back.
			if (v.x < -_xRange) {
				_isReverse = false;
			}else if (v.x > _xRange) {
				_isReverse = true;
			}
			
			if (_isReverse) {
				v.x -= _speed * Time.deltaTime;
			}else{
				v.x += _speed * Time.deltaTime;
			}
			
			transform.position = v;
		}
	}
	
	public void MoveStop () {
		if (_isMove) {
			_isMove = false;
			
			// Distance from x = 0; with the default width 3, a stop within 0.375 counts as good,
			// and only in hard mode.
			float len = Mathf.Abs(transform.position.x);
			if (GameManager._isHard && (len < _xSize * 0.125f)) {
				GameManager._isGood = true;
				GameManager._comboCount++;
				
				GameObject obj = GameObject.FindWithTag("Spotlight");
				Vector3 v = transform.position;
				v.y += 0.5f;
				obj.transform.position = v;
				
				audio.PlayOneShot(_goodAudio);
				if (GameManager.IsMaxCombo()) {
					audio.PlayOneShot(_comboAudio);
				}
			}else{
				GameManager._isGood = false;
				GameManager._comboCount = 0;
			}
		}
	}
	
	void SetLevel() {
		_speed = 2;
		_xRange = 1.5f;
		_xSize = 3;
		
		// Floor counts 0 to 1 give level 0, 2 to 6 give level 1, 7 to 11 give level 2.
		int level = (GameManager._floorCount + 3) / 5; // 0〜
		if (level > 0) {
			// At level 1, s = 2.5, so the speed is picked between 2 and 2.5.
			float s = _speed + (level * 0.5f);
			_speed = Random.Range(s - 0.5f, s);
			
			_xRange = 3f;
			if (level == 1) {
				_xRange = 2f;
			}else if (level == 2) {
				_xRange = 2.5f;
			}
			
			if (GameManager._isHard) {
				// At level 1, sd = 0.55, so the width is picked between 2.45 and 3.
				float sd = 0.5f + (level * 0.05f);
				_xSize = Random.Range(_xSize - sd, _xSize);
			}
		}
		
		Vector3 v = transform.localScale;
		v.x = _xSize;
		transform.localScale = v;
	}
}
