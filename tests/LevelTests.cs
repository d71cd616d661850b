using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void EachStartUsesOnePetrolAndTheGaugeKeepsMarkIOnlyAboveFiveTimesI()
	{
		Game.Start("Level 2", CrazyDrive.Petrol, "16", CrazyDrive.CurrentLevel, "2");
		Assert.Equal(15, Game.Stored(CrazyDrive.Petrol));
		Assert.Equal(new[] { "Petrol Mark 0", "Petrol Mark 1", "Petrol Mark 2" }, Engine.objects.Select(g => g.name).Where(n => n.StartsWith("Petrol Mark")));
		Assert.NotNull(Game.Shown("Level 2"));
		Assert.NotNull(Game.Shown("<< Left <<  :  >> Right >>"));
	}

	[Fact]
	public void ATouchSteersTowardItsSideAndDrivesForwardWhileTheEngineRises()
	{
		Game.Start("Level 1");
		Transform car = Game.Object("Car").transform;
		AudioSource engine = Game.Object("Movable").GetComponent<AudioSource>();
		Engine.Touch(640, 0.1f);
		Assert.Equal(-7, car.localPosition.x, 3);
		Assert.True(car.position.z > -2);
		Assert.True(engine.volume > 0.5f);
		Engine.Touch(640, 0.2f);
		Assert.Equal(-4, car.localPosition.x, 3);
		Engine.Touch(0, 0.4f);
		Assert.Equal(-20, car.localPosition.x, 3);
		Engine.Wait(0.2f);
		Assert.True(engine.volume < 0.2f);
	}

	[Fact]
	public void AMovingObstacleSwingsAlongItsAxis()
	{
		Game.Start("Level 1");
		Engine.Wait(1);
		Assert.Equal(-6, Game.Object("Obstacle 2").transform.position.x, 0);
		Engine.Wait(2);
		Assert.Equal(-6, Game.Object("Obstacle 2").transform.position.x, 0);
	}

	[Fact]
	public void ACrashBlowsUpTheObstacleStopsTheCarAndOffersPlayAgainAfterTwoSeconds()
	{
		Game.Start("Level 1");
		Engine.Touch(320, 2);
		GameObject obstacle = Game.Object("Obstacle 1"), detonator = Game.Object("Detonator");
		Assert.Equal(obstacle.transform.position.z, detonator.transform.position.z);
		Assert.True(detonator.GetComponent<Animator>().bools["Explode"]);
		Assert.Equal(new Vector3(), obstacle.transform.localScale);
		Assert.Contains("vibrate", Game.printed.ToString());
		Assert.Contains("sound: Detonator", Game.printed.ToString());
		Assert.NotNull(Game.Shown("Game Over"));
		Assert.Null(Game.Shown("Play Again"));
		float z = Game.Object("Movable").transform.position.z;
		Engine.Wait(2);
		Assert.Equal(z, Game.Object("Movable").transform.position.z);
		Assert.Equal(55, Game.Shown("Game Over").fontSize);
		Assert.NotNull(Game.Shown("Main Menu"));
		Engine.Tap("Play Again");
		Assert.Equal("Level 1", Engine.scene);
		Assert.Equal(48, Game.Stored(CrazyDrive.Petrol));
	}

	[Fact]
	public void ACrashWithNoPetrolLeftIsSilentWhereUnsetAndOpensLevels()
	{
		Game.Start("Level 1", CrazyDrive.Petrol, "1", CrazyDrive.Sound, "0", CrazyDrive.Vibration, "0");
		Engine.Touch(320, 2);
		Engine.Wait(2);
		Assert.Equal("Levels", Engine.scene);
		Assert.DoesNotContain("vibrate", Game.printed.ToString());
		Assert.DoesNotContain("sound:", Game.printed.ToString());
		// Unity starts a scene's scripts in no set order: here the car starts last and uses the last unit.
		Engine.buildScene = scene => { Scenes.Build(scene); if (scene != "Level 1") return; GameObject movable = Game.Object("Movable"); UnityEngine.Object.Destroy(movable.GetComponent<CarMovement>()); movable.AddComponent<CarMovement>().Speed = 1000; };
		Storage.SetInt(CrazyDrive.Petrol, 1);
		Application.LoadLevel("Level 1");
		Engine.Touch(320, 2);
		Engine.Wait(2);
		Assert.Equal("Levels", Engine.scene);
		Assert.Equal(0, Game.Stored(CrazyDrive.Petrol));
	}

	[Fact]
	public void TheFinishStopsTheCarUnlocksTheNextLevelAndOpensTheShareWindow()
	{
		Game.Start("Level 3", CrazyDrive.CurrentLevel, "3");
		Game.Finish();
		Assert.NotNull(Game.Shown("You Win!"));
		Assert.Equal(1, Game.Stored(CrazyDrive.Unlocked + "4"));
		float z = Game.Object("Movable").transform.position.z;
		Engine.Wait(0.5f);
		Assert.Equal(z, Game.Object("Movable").transform.position.z);
		Assert.NotNull(Game.Shown("BTN-Connect"));
		Engine.Tap("Levels");
		Assert.Equal("Levels", Engine.scene);
		Assert.Null(Game.Shown("BTN-Connect"));
	}
}
