// Stand-in for Unity 4's phone and player (UnityEngine.dll): a 640 x 1136 Android screen whose touches, back key and outputs the host feeds and prints.
using System;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		internal static bool back;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyUp(KeyCode key) { return back; }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public enum AndroidActivityIndicatorStyle { DontShow, Large, InversedLarge, Small, InversedSmall }

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("vibrate"); }
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
	}
}
