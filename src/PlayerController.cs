/*
 * Runs the player through a jump-and-land cycle keyed off the Animator's current Locomotion state,
 * applying gravity through a CharacterController and moving a camera target with it. A touch in
 * Idle starts a jump; in Jump the body is aligned over the next floor and the landing is caught
 * when its height stops changing; Down plays the landing effects and advances the jump count;
 * dropping below the floor starts the fall, score saving and end screens. Flags such as _isJump,
 * _isGravity, _isAdjust and _isAngle carry this state between frames.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	public GameObject _jumpParticle;
	public GameObject _downParticle;
	public GameObject _goodDownParticle;
	public GameObject _goodDownParticle2;
	public GameObject _comboParticle;
	public AudioClip _tapAudio;
	public AudioClip _jumpAudio;
	public AudioClip _downAudio;
	public AudioClip _fallAudio;
	
	private CharacterController _controller;
	private Animator _animator;
	private Vector3 _vector;
	private Vector3 _jumpVector;
	private float _y;
	private bool _isJump;
	private bool _isGravity;
	private bool _isAdjust;
	private bool _isAngle;

    void Start () {
		_controller = GetComponent<CharacterController>();
		_animator = GetComponent<Animator>();
		
		_vector = Vector3.zero;
		_jumpVector = transform.position;
		_y = 0;
		
		_isJump = false;
		_isGravity = true;
		_isAdjust = false;
		_isAngle = false;
		
		// カメラ調整
        CameraMove();
		
		// パーティクルのプロセス読み込み
		Vector3 v = new Vector3(5000, 5000, 5000);
		// Each effect prefab is created once far off-screen and destroyed after a second, so every
		// one has been instantiated before gameplay needs it.
		GameObject[] objects = {_jumpParticle, _downParticle, _goodDownParticle, _goodDownParticle2, _comboParticle};
		foreach (GameObject obj in objects) {
			GameObject ins = (GameObject)Instantiate(obj, v, Quaternion.identity);
			Destroy(ins, 1f);
		}
    }

    void Update () {
		bool isPositionMove = true;
		bool isCameraMove = true;
	
		AnimatorStateInfo state = _animator.GetCurrentAnimatorStateInfo(0);
        // While idle, the player is neither snapped to x = 0 nor followed by the camera target.
        if (state.IsName("Locomotion.Idle")) {
			isPositionMove = false;
			isCameraMove = false;
			
			// カメラの調整
			if (_isAngle) {
				// _isAngle is set on landing, so the camera change runs once, on the first Idle
				// frame after each landing.
				_isAngle = false;
				GameManager.ChangeCamera(-1);
			}
			
			if (!_isJump) {
				GameManager._isTap = true;
				if (GameManager._isTouch) {
					_animator.SetBool("IsJump", true);
					GameManager._isTap = false;
					
					_isJump = true;
					// Gravity stays off at takeoff; _jumpVector keeps the takeoff point for the
					// jump particle spawned later.
					_isGravity = false;
					_isAdjust = false;
					_jumpVector = transform.position;
					
					audio.PlayOneShot(_tapAudio);
				}
			}
        }else if (state.IsName("Locomotion.Jump")) {
			_animator.SetBool("IsJump", false);
			
			float adjustY = GameManager.GetFloorY(GameManager._jumpCount) + 1.5f;
			float floorZ = GameManager.GetFloorZ(GameManager._jumpCount);
			
			// 位置調整
			if (!_isAdjust) {
				if (transform.position.y < adjustY) {
					_isAdjust = true;
					// Runs once per jump, the first frame the player is below 1.5 above the target
					// floor: x goes to 0 and z to 0.75 before the floor, keeping y.
					transform.position = new Vector3(0, transform.position.y, floorZ - 0.75f);
				}
			}
			
			// Landing is taken as the height being exactly equal to the previous Jump frame's
			// height after alignment; the IsDown check keeps _floorCount from rising more than
			// once.
			if (transform.position.y == _y && _isAdjust) {
				if (!_animator.GetBool("IsDown")) {
					_animator.SetBool("IsDown", true);
					
					GameManager._floorCount++;
				}
			}else{
				// Gravity turns on once z is within 3 of the floor, and the jump particle and
				// sound fire at that same moment.
				if (transform.position.z > floorZ - 3 && !_isGravity) {
					_isGravity = true;
					
					// ジャンプエフェクト
					GameObject ins = (GameObject)Instantiate(_jumpParticle, _jumpVector, Quaternion.identity);
					Destroy(ins, 3);
					
					// ジャンプサウンド
					audio.PlayOneShot(_jumpAudio);
				}
			}

			_y = transform.position.y;
        }else if (state.IsName("Locomotion.Down")) {
			if (_animator.GetBool("IsDown")) {
				_animator.SetBool("IsDown", false);
				
				// 着地サウンド
				audio.PlayOneShot(_downAudio);
				
				if (GameManager._isGood) {
					// コンボエフェクト
					if (GameManager.IsMaxCombo()) {
						GameObject insC = (GameObject)Instantiate(_comboParticle, transform.position, Quaternion.identity);
						Destroy(insC, 3);
					}
					
					// グッドエフェクト
					GameObject insG = (GameObject)Instantiate(_goodDownParticle, transform.position, Quaternion.identity);
					Destroy(insG, 3);
					
					GameObject insG2 = (GameObject)Instantiate(_goodDownParticle2, transform.position, Quaternion.identity);
					Destroy(insG2, 3);
				}else{
					// 着地エフェクト
					GameObject ins = (GameObject)Instantiate(_downParticle, transform.position, Quaternion.identity);
					Destroy(ins, 3);
				}
				
				_isJump = false;
				// Later floor lookups and the fall threshold now use the next floor.
				GameManager._jumpCount++;
				// 着地後にカメラを振る
				_isAngle = true;
			}
		}else if (state.IsName("Locomotion.Fall")) {
			if (_animator.GetBool("IsFall")) {
				_animator.SetBool("IsFall", false);
				
				// 落下サウンド
				audio.PlayOneShot(_fallAudio);
				
				// 遅延処理
				StartCoroutine(ChangeEndUI());
			}else{
				// 画面外に落ちたらスクロールストップ
				float y = GameManager.GetFloorY(GameManager._jumpCount) - 1000;
				if (transform.position.y < y) {
					GameObject objCamera = GameObject.FindWithTag("MainCamera");
					objCamera.GetComponent<SmoothFollow>().enabled = false;
				}
			}
		}
		
		// 落下判定
		if (!GameManager._isFall) {
			if (transform.position.y < GameManager.GetFloorY(GameManager._jumpCount) - 0.5f) {
				_animator.SetBool("IsFall", true);
				
				GameManager._isStart = false;
				GameManager._isFall = true;
				
				// スコアの取得
				string key = GameManager.GetScoreKey();
				// PlayerPrefs.GetInt returns 0 for a missing key, so the first positive score is
				// saved as the best.
				int score = PlayerPrefs.GetInt(key);
				if (score < GameManager._score) {
					GameManager._isBestScore = true;
					PlayerPrefs.SetInt(key, GameManager._score);
				}
				
				// スコア保存
				GameManager.SubmitScore(GameManager._score);
			
				// ベストスコアテキストの表示判定
				UILabel bestLabel = GameObject.Find("EndBestScoreText").GetComponent<UILabel>();
				bestLabel.enabled = GameManager._isBestScore;
				
				// スコアの表示
				UILabel scoreLabel = GameObject.Find("ResultScore").GetComponent<UILabel>();
				scoreLabel.text = GameManager.Separator1000(GameManager._score);
				
				// BGMストップ
				GameObject obj = GameObject.FindWithTag("MainCamera");
				obj.GetComponent<GameController>().BGMStop();
				
				GameManager.ChangeUI(GameManager.UITYPES.FALL);
    		}
		}
		
		// 移動
		PlayerMove();
		
		// 位置調整
		if (isPositionMove) {
			// Outside Idle, sideways drift and rotation from the controller are cleared every
			// frame.
			transform.position = new Vector3(0, transform.position.y, transform.position.z);
			transform.rotation = Quaternion.identity;
		}
		
		// カメラ調整
        if (isCameraMove) {
            CameraMove();
        }
    }

    void PlayerMove() {
        if (_isGravity) {
			// Only y of _vector is ever changed, so this moves the controller vertically; at 60
			// fps with gravity -9.81, each frame adds about -0.16 to the speed.
			_vector.y += Physics.gravity.y * Time.deltaTime;
		}
		
		_controller.Move(_vector * Time.deltaTime);
		
		// Landing zeroes the falling speed so it doesn't build up while standing.
		if(_controller.isGrounded) {
			_vector.y = 0.0f;
		}
    }
	
	void CameraMove() {
		GameObject obj =  GameObject.Find("CameraCube");
		Vector3 v = transform.position;
		// The camera target sits 0.5 left of and 1.4 below the player.
		v.x -= 0.5f;
		v.y -= 1.4f;
		obj.transform.position = v;
	}
	
	// 遅延呼び出し：落下UI
	private IEnumerator ChangeEndUI()
	{
		// The end screen opens one second after the fall sound.
		yield return new WaitForSeconds(1);
		
		GameObject uiObj = GameObject.Find("UIEnd");
		uiObj.SendMessage("Open");
		GameManager.ChangeUI(GameManager.UITYPES.END);
	}
	
}
