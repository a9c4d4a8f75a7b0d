// Stand-in for the engine's AudioClip and AudioSource: prints what a player would hear.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play() { Print("play"); }
		public void Stop() { Print("stop"); }
		public void Pause() { Print("pause"); }
		public void PlayOneShot(AudioClip clip) { PlayClipAtPoint(clip, transform.position, volume); }

		/// <summary>
		/// Prints the name only, ignoring position and volume; Unity plays the clip there.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Console.WriteLine("sound: " + clip.name);
		}

		private void Print(string what)
		{
			if (clip != null)
			{
				Console.WriteLine(what + ": " + clip.name);
			}
		}
	}
}
