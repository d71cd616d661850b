/*
 * Drives the car while the screen is touched. Each frame with a touch, it slides the car object
 * sideways toward the touch, pushes this rigidbody forward and raises the engine volume; without a
 * touch it lowers the volume. Start registers it as an observer of the GameOver notification.
 * GameOver and StopTheCar both freeze the rigidbody.
 */
using UnityEngine;

public class CarMovement : MonoBehaviour
{
	public float Speed = 10;
	private GameObject car;
	private bool _sound;
	private float turnMagnitude;

	void Start ()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, CrazyDrive.GameOver);
		// Each start of this component uses one unit of stored petrol, and no lower bound is
		// applied here.
		Storage.SetInt (CrazyDrive.Petrol, Storage.GetInt(CrazyDrive.Petrol) - 1);

		car = GameObject.FindGameObjectWithTag ("Car");

		int sound = Storage.GetInt (CrazyDrive.Sound);
		if(sound > 0)
		{
			_sound = true;
			audio.Play();
			audio.volume = 0.1f;
		}
	}

	void GameOver ()
	{
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		_sound = false;
		audio.Stop ();
	}

	void Update ()
	{
		if (Input.touchCount > 0)
		{
			if(_sound && audio.volume <= 1)
			{
				audio.volume += 0.1f;
			}
			Touch touch = Input.GetTouch (0);
			
			// The horizontal offset from the screen centre is divided by 9 and clamped to ±8. For
			// example, on an 800-wide screen a touch at x=700 gives 300/9≈33.3, which is clamped
			// to 8.
			turnMagnitude = (touch.position.x - Screen.width / 2f) / 9;

			if (turnMagnitude > 8)
			{
				turnMagnitude = 8;
			}
			else if (turnMagnitude < -8)
			{
				turnMagnitude = -8;
			}

			// The car moves at most one unit per frame toward x = -12 plus the offset.
			car.transform.localPosition = Vector3.MoveTowards (car.transform.localPosition, new Vector3 (-12 + turnMagnitude, 20, -2), 1);
			rigidbody.AddRelativeForce (transform.forward * Time.deltaTime * Speed);
		}
		else
		{
			if(_sound && audio.volume > 0.1f)
			{
				audio.volume -= 0.1f;
			}
		}
	}

	public void StopTheCar ()
	{
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}

}
