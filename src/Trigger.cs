/*
 * Waits for a trigger notification that carries an obstacle, then posts game over, moves the
 * detonator onto the obstacle and starts its explosion. Sound and vibration follow the stored
 * settings, which are read once at Start.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
	private GameObject detonator;
	private Animator anim;
	private bool _vibrate;
	private bool _sound;

	// Use this for initialization
	void Start () {
		detonator = GameObject.FindGameObjectWithTag("Detonator");
		NotificationCenter.DefaultCenter().AddObserver(this,CrazyDrive.PullTheTrigger);
		anim = gameObject.GetComponent<Animator>();
		int vibrate = Storage.GetInt(CrazyDrive.Vibration);
		int sound = Storage.GetInt(CrazyDrive.Sound);
		if (vibrate > 0)
			_vibrate = true;
		else
			_vibrate = false;
		if (sound > 0)
			_sound = true;
		else
			_sound = false;
	}




	private void PullTheTrigger(Notification data)
	{
		NotificationCenter.DefaultCenter().PostNotification(this,CrazyDrive.GameOver);
		if(_sound && !audio.isPlaying) audio.Play();
		GameObject obstacle = (GameObject)data.data;
		// Keeps the detonator's own height and takes only the obstacle's x and z.
		detonator.transform.position = new Vector3(obstacle.transform.position.x,detonator.transform.position.y,obstacle.transform.position.z);
		anim.SetBool("Explode",true);
		if (_vibrate)
			Handheld.Vibrate();
		// A zero scale makes the obstacle disappear without destroying it.
		obstacle.transform.localScale = new Vector3();
	}
}	
