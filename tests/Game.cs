using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Soomla.Profile;
using Soomla.Store;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes from a fresh stored progress, and keeps what the device printed.
public static class Game
{
	public static StringWriter printed;

	// A first launch of the game from a fresh stored progress, at "Splash".
	public static void Launch()
	{
		File.Delete(Path.Combine(AppContext.BaseDirectory, "storage.txt"));
		// The plug-ins' static events outlive a scene: a new run starts with none.
		StoreEvents.OnItemPurchased = null;
		foreach (FieldInfo e in typeof(ProfileEvents).GetFields()) e.SetValue(null, null);
		Console.SetOut(printed = new StringWriter());
		Engine.buildScene = Scenes.Build;
		Engine.Start("Splash");
	}

	// Past "Splash", with these keys and values stored, at the scene.
	public static void Start(string scene, params string[] stored)
	{
		Launch();
		Engine.Wait(1.1f);
		for (int i = 0; i < stored.Length; i += 2) Storage.SetString(stored[i], stored[i + 1]);
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	// Steers left around both obstacles and over the finish line.
	public static void Finish()
	{
		Engine.Touch(0, 1);
		Engine.Wait(6);
	}

	public static Drawn Shown(string caption) { return Engine.drawn.FirstOrDefault(d => d.caption == caption); }
	public static GameObject Object(string name) { return Engine.objects.FirstOrDefault(g => g.name == name); }
	public static int Stored(string key) { return Storage.GetInt(key); }
}
