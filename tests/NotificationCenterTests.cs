/*
 * One test loads a level twice and then posts two notifications through the default center. The
 * first post carries no data, and the second carries an obstacle.
 */
using UnityEngine;
using Xunit;

public class NotificationCenterTests
{
	[Fact]
	public void ObserversReceiveEachPostWithOrWithoutDataAndDestroyedOnesAreSkipped()
	{
		Game.Start("Level 1", CrazyDrive.Petrol, "10");
		Game.Start("Level 1", CrazyDrive.Petrol, "10");
		NotificationCenter.DefaultCenter().PostNotification(null, CrazyDrive.GameOver);
		// GameOver with no data freezes every constraint on Movable.
		Assert.Equal(RigidbodyConstraints.FreezeAll, Game.Object("Movable").rigidbody.constraints);

		GameObject obstacle = Game.Object("Obstacle 1");
		NotificationCenter.DefaultCenter().PostNotification(null, CrazyDrive.PullTheTrigger, obstacle);
		// PullTheTrigger carries the obstacle, and the Detonator moves to its z position.
		Assert.Equal(obstacle.transform.position.z, Game.Object("Detonator").transform.position.z);
	}
}
