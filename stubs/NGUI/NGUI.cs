// Stand-in for the NGUI user interface: widgets print what a player would see once the scene has
// loaded, buttons send their message on a click, and Localization keeps the language in use.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);

	protected override void OnEnabledChanged()
	{
		Show(name + (enabled ? " on" : " off"));
	}

	protected void Show(string line)
	{
		if (Engine.loaded)
		{
			Console.WriteLine(line);
		}
	}
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget
{
	private string _text = "";

	public string text
	{
		get { return _text; }
		set
		{
			if ((_text != value) && enabled)
			{
				Show(name + ": " + value);
			}
			_text = value;
		}
	}

	protected override void OnEnabledChanged()
	{
		if (enabled)
		{
			Show(name + ": " + _text);
		}
		else
		{
			base.OnEnabledChanged();
		}
	}
}

public class UIButton : MonoBehaviour { }

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled && !string.IsNullOrEmpty(functionName))
		{
			target.SendMessage(functionName);
		}
	}
}

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
	public float volume = 1;

	void OnClick()
	{
		if (volume > 0)
		{
			AudioSource.PlayClipAtPoint(audioClip, transform.position, volume);
		}
	}
}

public class Localization : MonoBehaviour
{
	private string _language;

	public string currentLanguage
	{
		get { return _language; }
		set
		{
			_language = value;
			Console.WriteLine("language: " + value);
		}
	}
}
