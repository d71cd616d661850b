// Starts the game at "Splash", or at the scene named after --, and plays the player's typed commands, one a line,
// printing the screen after each: a caption taps that button; touch X S, swipe D, wait S and back.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Engine.buildScene = Scenes.Build;
		Engine.Start(args.Length > 0 ? string.Join(" ", args) : "Splash");
		Print();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ');
			Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
			if (words[0] == "touch") Engine.Touch(number(1), number(2));
			else if (words[0] == "swipe") Engine.Swipe(number(1));
			else if (words[0] == "wait") Engine.Wait(number(1));
			else if (words[0] == "back") Engine.Back();
			else if (!Engine.Tap(line.Trim())) Console.WriteLine("no button \"" + line.Trim() + "\"");
			Print();
		}
		if (Engine.quit) Console.WriteLine("the game quit");
	}

	static void Print()
	{
		Console.WriteLine("== " + Engine.scene);
		foreach (Drawn d in Engine.drawn) Console.WriteLine("  " + d);
		foreach (GameObject g in Engine.objects) Console.WriteLine("  " + g.name + " at " + g.transform.position);
		foreach (Animator a in Engine.Live<Animator>())
			foreach (var parameter in a.bools) Console.WriteLine("  " + a.name + " " + parameter.Key + " = " + parameter.Value);
	}
}
