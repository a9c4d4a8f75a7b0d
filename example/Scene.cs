// The scene that the engine would load: the objects the scripts look up by name and tag, with their
// components and fields, the prefabs and the player's animator controller. Art is left out.
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// The order fixes where each screen starts: Build puts the one at index i at x = i * 1000, so
	/// UITitle starts in view and UIEnd at 4000.
	/// </summary>
	public static readonly string[] Screens = { "UITitle", "UIPlay", "UIPause", "UIFall", "UIEnd" };

	public static void Build()
	{
		// Every GameObject constructor adds itself to Engine.objects, so this must come first or a
		// rebuild leaves duplicates for Find.
		Engine.Reset();
		new GameObject("UI Root").AddComponent<Localization>();
		Label("BestScore");
		Label("PlayScore");
		// Made before load, so setting its text and disabling it print nothing; Show writes only
		// once Engine.loaded is set.
		UILabel best = Label("EndBestScoreText");
		best.text = "NEW RECORD";
		best.enabled = false;
		Label("ResultScore").enabled = false;
		Sprite("HelpJump").enabled = false;
		Sprite("HelpDown").enabled = false;
		// The screens stand side by side; the one at x = 0 is in view.
		for (int i = 0; i < Screens.Length; i++)
		{
			new GameObject(Screens[i]).transform.position = new Vector3(i * 1000, 0, 0);
		}
		GameObject title = GameObject.Find("UITitle");
		title.AddComponent<TitleController>();
		GameObject.Find("UIEnd").AddComponent<EndController>();
		// A click on StartButton sends OnStart to UITitle and plays the click sound; SfButton has
		// no function, so its click only plays the sound.
		Button("StartButton", title, "OnStart");
		Button("RankingButton", title, "OnRanking");
		Button("SfButton", null, null);

		new GameObject("CameraCube");
		new GameObject("Spotlight").tag = "Spotlight";
		new GameObject("AdfurikunUtility").AddComponent<AdfurikunUtility>();
		new GameObject("Fighter");

		GameObject camera = new GameObject("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<AudioSource>();
		camera.AddComponent<SmoothFollow>().target = GameObject.Find("CameraCube").transform;
		GameController game = camera.AddComponent<GameController>();
		// Kept out of the scene; Instantiate clones its components shallowly, so every floor
		// shares these clips.
		game._floorObject = Engine.Prefab("Floor");
		game._floorObject.transform.localScale = new Vector3(3, 1, 2);
		game._floorObject.AddComponent<BoxCollider>();
		game._floorObject.AddComponent<AudioSource>();
		FloorController floor = game._floorObject.AddComponent<FloorController>();
		floor._goodAudio = new AudioClip("good");
		floor._comboAudio = new AudioClip("combo");
		game._bgmAudio = new AudioClip("bgm");
		game._scoreAudio = new AudioClip("score");

		GameObject platform = new GameObject("StartFloor");
		platform.AddComponent<BoxCollider>();
		// Its top is at y = -0.5 + 1 / 2 = 0, where the player starts, so Move stops a falling
		// player there.
		platform.transform.position = new Vector3(0, -0.5f, 0);
		platform.transform.localScale = new Vector3(3, 1, 3);
		GameObject player = new GameObject("Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		Animator animator = player.AddComponent<Animator>();
		animator.state = "Locomotion.Idle";
		// Animator.Step takes the first transition that matches, so Fall, from any state but Fall
		// itself, wins over the others whenever IsFall is set.
		Transition(animator, null, "Fall", "IsFall", 0);
		Transition(animator, "Idle", "Jump", "IsJump", 0);
		Transition(animator, "Jump", "Down", "IsDown", 0);
		Transition(animator, "Down", "Idle", null, 0.5f);
		// 2.5 / 60 ≈ 0.042 forward for each frame spent in Jump.
		animator.rootMotion["Locomotion.Jump"] = new Vector3(0, 0, 2.5f);
		PlayerController controller = player.AddComponent<PlayerController>();
		controller._jumpParticle = Engine.Prefab("JumpParticle");
		controller._downParticle = Engine.Prefab("DownParticle");
		controller._goodDownParticle = Engine.Prefab("GoodDownParticle");
		controller._goodDownParticle2 = Engine.Prefab("GoodDownParticle2");
		controller._comboParticle = Engine.Prefab("ComboParticle");
		controller._tapAudio = new AudioClip("tap");
		controller._jumpAudio = new AudioClip("jump");
		controller._downAudio = new AudioClip("down");
		controller._fallAudio = new AudioClip("fall");

		Sprite("TouchPanel").gameObject.AddComponent<TouchController>();
		Sprite("TapPrompt").gameObject.AddComponent<TapController>()._tapParticle = Engine.Prefab("TapParticle");
	}

	// The screen in view.
	public static string Screen()
	{
		// Gives null when no screen stands at x = 0.
		return System.Array.Find(Screens, n => GameObject.Find(n).transform.position.x == 0);
	}

	// One frame, after a line of input: empty for a touch, an object's name for a click on it, any
	// other word for that key, held for the frame.
	public static void Step(string line = null)
	{
		// Checked in order: an empty line is a touch even if an object had an empty name; a null
		// line finds nothing and sets no key.
		GameObject target = GameObject.Find(line ?? "");
		if (line == "")
		{
			GameObject.Find("TouchPanel").SendMessage("OnPress", true);
		}
		else if (target != null)
		{
			// With DontRequireReceiver, a click on an object with no OnClick prints no warning.
			target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			Input.heldKey = line;
		}
		Engine.Frame();
		// Without this, Input.GetKey would keep reporting the key in every later frame.
		Input.heldKey = null;
	}

	static UILabel Label(string name)
	{
		return new GameObject(name).AddComponent<UILabel>();
	}

	static UISprite Sprite(string name)
	{
		return new GameObject(name).AddComponent<UISprite>();
	}

	static void Button(string name, GameObject target, string function)
	{
		GameObject button = new GameObject(name);
		button.AddComponent<UIButton>();
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		button.AddComponent<UIPlaySound>().audioClip = new AudioClip("click");
	}

	static void Transition(Animator animator, string from, string to, string param, float exitTime)
	{
		// A null from stays null to mean any state; other names get the Locomotion. prefix that
		// animator.state uses.
		animator.transitions.Add(new Animator.Transition { from = (from != null) ? "Locomotion." + from : null, to = "Locomotion." + to, param = param, exitTime = exitTime });
	}
}
