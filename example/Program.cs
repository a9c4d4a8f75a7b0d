// The start: stands in for the engine's player. Loads the scene, then runs 60 frames a second, one
// line of input a frame, and prints the screen in view when it changes. `hard` starts the hard course.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using UnityEngine;

BlockingCollection<string> lines = new BlockingCollection<string>();
new Thread(() =>
{
	string line;
	while ((line = Console.ReadLine()) != null)
	{
		lines.Add(line);
	}
	lines.CompleteAdding();
}) { IsBackground = true }.Start();

Scene.Build();
Engine.Load();
// Initialize has cleared it in Awake.
GameManager._isHard = args.Contains("hard");
// The first frame starts the behaviours before any input comes.
Scene.Step();
string screen = null;
while (!Engine.quit && !lines.IsCompleted)
{
	if (Scene.Screen() != screen)
	{
		screen = Scene.Screen();
		Console.WriteLine("screen: " + screen);
	}
	string input;
	Scene.Step(lines.TryTake(out input) ? input : null);
	Thread.Sleep(1000 / 60);
}
