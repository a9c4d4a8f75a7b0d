// Stand-in for the phone services that the engine bridges to: Social (Game Center sign-in and score
// boards, kept in memory) and AndroidJavaClass / AndroidJavaObject (the Java bridge: each call is
// printed with its class, method and arguments).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Social
	{
		public class LocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				Console.WriteLine("Game Center: local player signed in");
				callback(true);
			}
		}

		public static LocalUser localUser = new LocalUser();
		private static Dictionary<string, long> _boards = new Dictionary<string, long>();

		// Keeps the best score of each board.
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			_boards[board] = Math.Max(score, _boards.GetValueOrDefault(board));
			Console.WriteLine("Game Center: " + score + " reported to " + board);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Game Center: leaderboards");
			foreach (KeyValuePair<string, long> p in _boards)
			{
				Console.WriteLine("  " + p.Key + ": " + p.Value);
			}
		}
	}

	public class AndroidJavaObject
	{
		protected string _name;

		public AndroidJavaObject(string name)
		{
			_name = name;
		}

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("Java: " + _name + "." + methodName + "(" + string.Join(", ", args.Select(Text)) + ")");
		}

		public override string ToString() { return _name; }

		private static string Text(object arg)
		{
			string[] list = arg as string[];
			return (list != null) ? "[" + string.Join(", ", list) + "]" : arg.ToString();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(_name + "." + fieldName); }
		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)new AndroidJavaObject(_name + "." + methodName + "()");
		}
	}
}
