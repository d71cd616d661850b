// The host's part of the game: what each scene holds, as the Unity editor would have laid it out.
using UnityEngine;

public static class Scenes
{
	public static void Build(string scene)
	{
		if (scene == "Splash")
		{
			GameObject splash = new GameObject("Splash");
			splash.AddComponent<Splash>();
			splash.AddComponent<CrazyDriveBilling>();
			new GameObject("Facebook").AddComponent<FacebookInitialiser>();
		}
		else if (scene == "Main Menu") Menu<MainMenu>(scene);
		else if (scene == "Levels") Menu<Levels>(scene);
		else if (scene == "Settings") Menu<Settings>(scene);
		else if (scene == "debug") new GameObject(scene).AddComponent<debug>();
		else if (scene.StartsWith("Level ")) Level();
	}

	static void Menu<T>(string scene) where T : MonoBehaviour, new()
	{
		GameObject menu = new GameObject(scene);
		menu.AddComponent<T>();
		menu.AddComponent<AudioSource>();
	}

	// The road runs along z. The car drives from z = -2, a still obstacle stands in the middle lane at z = 30, one
	// swings on the right at z = 60, and the finish lies across the road at z = 100.
	static void Level()
	{
		GameObject movable = Make("Movable", "Movable", 0, 0, 0);
		movable.AddComponent<CarMovement>().Speed = 1000;
		movable.AddComponent<Rigidbody>();
		movable.AddComponent<AudioSource>();
		GameObject car = Make("Car", "Car", -12, 20, -2, 2, 2, 4);
		car.transform.parent = movable.transform;
		car.transform.localPosition = new Vector3(-12, 20, -2);
		car.AddComponent<Collider>();

		new GameObject("Steering").AddComponent<Steering>();
		CalculatePetrolLeft gauge = new GameObject("Petrol Gauge").AddComponent<CalculatePetrolLeft>();
		for (int i = 0; i < 10; i++) gauge.petrolMarks[i] = new GameObject("Petrol Mark " + i);

		Obstacle("Obstacle 1", -12, 30, 0);
		Obstacle("Obstacle 2", -8, 60, 2);

		GameObject detonator = Make("Detonator", "Detonator", -12, 0, -10);
		detonator.AddComponent<Trigger>();
		detonator.AddComponent<Animator>();
		detonator.AddComponent<AudioSource>();

		GameObject finish = Make("Finish", "Untagged", -12, 20, 100, 40, 10, 2);
		finish.AddComponent<Finish>();
		finish.AddComponent<Collider>().isTrigger = true;
		finish.AddComponent<AudioSource>();
	}

	static void Obstacle(string name, float x, float z, float speed)
	{
		Collision obstacle = Make(name, "Untagged", x, 20, z, 4, 4, 4).AddComponent<Collision>();
		obstacle.MovementAxis = Collision.Axis.x;
		obstacle.Speed = speed;
		obstacle.Distance = 4;
		obstacle.gameObject.AddComponent<Collider>();
		obstacle.gameObject.AddComponent<AudioSource>();
	}

	static GameObject Make(string name, string tag, float x, float y, float z, float width = 1, float height = 1, float length = 1)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = new Vector3(x, y, z);
		made.transform.localScale = new Vector3(width, height, length);
		return made;
	}
}
