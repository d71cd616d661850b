/*
 * Shows Sound and Vibration toggles with On or Off labels and a Main Menu button, and stores each
 * change under the same keys the main menu reads. Values are kept as integers, where 0 shows Off
 * and any other value shows On.
 */
using UnityEngine;

/*
 * Handles all the controls for the game settings but does not actually implement them anywhere else.
 * This is handled by the MainMenu.cs instead.
*/

public class Settings : MonoBehaviour {

	public GUISkin CrazyDriveSkin;

	private float _width1Percent; 
	private float _height1Percent;

	private int _sound;
	private int _vibration;

	private string _soundString = "On";
	private string _vibrationString = "On";

	// Use this for initialization
	void Start () {
		_width1Percent = Screen.width / 100f;
		_height1Percent = Screen.height / 100f;

		ManageSettings();
	}

	/// <summary>
	/// Rereads both values from Storage and rebuilds the labels, so after a click the labels match
	/// what was stored.
	/// </summary>
	private void ManageSettings()
	{
		_sound = Storage.GetInt(CrazyDrive.Sound);
		_vibration = Storage.GetInt(CrazyDrive.Vibration);

		if(_sound == 0)
		{
			_soundString = "Off";
		}
		else
		{
			_soundString = "On";
		}

		if(_vibration == 0)
		{
			_vibrationString = "Off";
		}
		else
		{
			_vibrationString = "On";
		}
	}

	void OnGUI()
	{
		GUI.skin = CrazyDriveSkin; 

		GUI.Label(new Rect(10, 0,  Screen.width  - 20, _height1Percent * 10), "Settings");	

		// The skin's button font size is saved here and restored after the two toggles, which are
		// drawn at a fixed size of 25.
		int fontSize = GUI.skin.button.fontSize;
		GUI.skin.button.fontSize = 25;

		if(GUI.Button(new Rect(_width1Percent * 10f, _height1Percent * 50f, _width1Percent * 80f, _height1Percent * 12f), "Vibration-" + _vibrationString))
		{
			if(_sound > 0)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}

			if(_vibration > 0 )
			{
				_vibration = 0;
			}
			else
			{
				_vibration = 1;
			}

			Storage.SetInt(CrazyDrive.Vibration, _vibration);
			ManageSettings();
		}

		if(GUI.Button(new Rect(_width1Percent * 10f, _height1Percent * 35f, _width1Percent * 80f, _height1Percent * 12f), "Sound-" + _soundString))
		{
			// Uses the value from before the toggle, so turning sound off plays a click and
			// turning it on does not.
			if(_sound > 0)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}

			if(_sound > 0)
			{
				_sound = 0;
			}
			else
			{
				_sound = 1;
			}

			Storage.SetInt(CrazyDrive.Sound, _sound);
			ManageSettings();
		}

		GUI.skin.button.fontSize = fontSize;

		if(GUI.Button(new Rect(_width1Percent * 10f, _height1Percent * 87f, _width1Percent * 80f, _height1Percent * 12f), "Main Menu"))
		{
			if(_sound > 0)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}
			Application.LoadLevel("Main Menu");
		}
	}
}
