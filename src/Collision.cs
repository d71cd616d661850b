/*
 * Moves an obstacle back and forth along one axis and runs the game-over sequence when it is first
 * hit. Start reads the stored petrol, sound and level settings, and starts a ping-pong coroutine
 * only if Speed is positive. The first collision posts PullTheTrigger, freezes the car, grows the
 * "Game Over" font, and two seconds later either shows the Play Again and Main Menu buttons or
 * loads level selection. OnGUI draws from the fields these coroutines set.
 */
using UnityEngine;
using System.Collections;

public class Collision : MonoBehaviour
{
	/// <summary>
	/// Start recomputes this value from the screen size; for example, 800+480 gives 32.
	/// </summary>
	int _fontSize = (Screen.width + Screen.height) / 40;
	bool _collided;
	CarMovement _car;
	bool _sound;
	public GUISkin CrazyDriveSkin;
	public enum Axis { x, y, z }
	public Axis MovementAxis;
	public float Speed;
	public float Distance;
	int _font;
	int _currentLevel;
	int _petrol;

	void Start ()
	{
		_petrol = Storage.GetInt (CrazyDrive.Petrol);
		_car = GameObject.FindGameObjectWithTag ("Movable").GetComponent<CarMovement> ();
		_fontSize = (Screen.width + Screen.height) / 40;

		// Speed is also the number of seconds each one-way trip takes in MoveObject.
		if (Speed > 0)
		{
			StartMovement ();
		}

		int sound = Storage.GetInt (CrazyDrive.Sound);
		if(sound > 0)
		{
			_sound = true;
		}

		_gameOver = false;
		_gameOverButton = false;
		_currentLevel = Storage.GetInt (CrazyDrive.CurrentLevel);
		// A stored level below 1 is raised to 1, so Play Again loads "Level 1".
		if (_currentLevel < 1)
		{
			_currentLevel = 1;
		}
	}

	void StartMovement()
	{
		if (MovementAxis == Axis.x)
		{
			StartCoroutine(MoveOnX());
		}
		else if (MovementAxis == Axis.y)
		{
			StartCoroutine (MoveOnY());
		}
		else if (MovementAxis == Axis.z)
		{
			StartCoroutine(MoveOnZ());
		}
	}

	IEnumerator MoveOnZ()
	{
		Vector3 pointA = transform.position;
		// Each MoveOn coroutine loops forever, alternating start→B and B→start until its
		// coroutines are stopped.
		pointB = new Vector3 (transform.position.x, transform.position.y, transform.position.z + Distance);
		while (true)
		{
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, Speed));
			yield return StartCoroutine(MoveObject(transform, pointB, pointA, Speed));
		}
	}
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		// i reaches 1 after about time seconds; for example, time 2 gives rate 0.5. Lerp clamps i,
		// so the last frame lands exactly on endPos.
		float rate = 1.0f/time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	IEnumerator MoveOnY ()
	{
		Vector3 pointA = transform.position;
		pointB = new Vector3 (transform.position.x, transform.position.y + Distance, transform.position.z);
		while (true)
		{
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, Speed));
			yield return StartCoroutine(MoveObject(transform, pointB, pointA, Speed));
		}
	}

	IEnumerator MoveOnX ()
	{
		Vector3 pointA = transform.position;
		pointB = new Vector3 (transform.position.x + Distance, transform.position.y, transform.position.z);
		while (true)
		{
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, Speed));
			yield return StartCoroutine(MoveObject(transform, pointB, pointA, Speed));
		}
	}

	void OnCollisionEnter ()
	{
		// Later collisions return here, so the sequence runs only once.
		if(_collided)
		{
			return;
		}

		_collided = true;
		NotificationCenter.DefaultCenter().PostNotification (this, CrazyDrive.PullTheTrigger, gameObject);
		_car.StopTheCar ();
		StartCoroutine (BringInGameOver());
		StartCoroutine (Wait ());
	}

	IEnumerator BringInGameOver ()
	{
		// Screen.height/Screen.width is integer division, so 800/480 gives a target of 55 while
		// 480/800 gives 0. The font grows by one at most every 0.01 seconds.
		while(_font < System.Convert.ToInt32(Screen.height/Screen.width * 55f))
		{
			_font++;
			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// After 2 seconds, the buttons appear only if the stored petrol, read again here, is above zero.
	/// Otherwise level selection loads.
	/// </summary>
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds (2);
		Storage.SetInt ("Finished", 0);
		_petrol = Storage.GetInt (CrazyDrive.Petrol);

		if (_petrol > 0)
		{
			_gameOverButton = true;
		}
		else
		{
			Application.LoadLevel ("Levels");
		}
	}
	bool _gameOver;
	bool _gameOverButton;

	void OnGUI ()
	{
		// The label's size follows _font as BringInGameOver grows it.
		if(_collided && !_gameOver)
		{
			GUI.skin = CrazyDriveSkin;
			GUI.skin.label.fontSize = _font;
			GUI.Label (new Rect (0, Screen.height / 3f, Screen.width, (Screen.height) / 8), "Game Over");
		}

		if(_gameOverButton)
		{
			GUI.skin.button.fontSize = _fontSize;
			if (GUI.Button (new Rect (0, Screen.height / 2f, Screen.width, (Screen.height) / 8), "Play Again"))
			{
				// The click sound plays only when sound is enabled and nothing is already playing.
				if(_sound && !audio.isPlaying)
				{
					audio.Play();
				}
				// The scene name comes from the level number; for example, level 3 loads "Level
				// 3".
				Application.LoadLevel ("Level " + _currentLevel);
				_gameOverButton = false;
			}

			if(GUI.Button(new Rect(0, Screen.height / 1.5f, Screen.width, (Screen.height) / 8), "Main Menu"))
			{
				if(_sound && !audio.isPlaying)
				{
					audio.Play();
				}
				Application.LoadLevel ("Main Menu");
				_gameOverButton = false;
			}
		}
	}
	Vector3 pointB;

}
