/*
 * Draws the main menu each frame with Play, Levels, a 500-petrol purchase and Sound and Vibrate
 * toggles. Toggle states are read from Storage in Start and kept in fields, and each click writes
 * the new value back so that other scenes read it. Play either buys petrol or loads the highest
 * unlocked level.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;
using Soomla.Profile;

/*
 * Handles the UI for the main menu of the crazy drive game.  
 * Connects to all other scenes in the game.
*/

public class MainMenu : MonoBehaviour {

	public GUISkin CrazyDriveSkin;

	private float _width1Percent; 
	private float _height1Percent;

	private bool _sound;
	private bool _vibration;

	private int _fontSize = (Screen.width + Screen.height) / 40;

	// Use this for initialization
	void Start () {
		// Percent units used for every button rectangle, so the layout follows the screen size.
		_width1Percent = Screen.width / 100f;
		_height1Percent = Screen.height / 100f;

		_fontSize = (Screen.width + Screen.height) / 40;

		int sound = Storage.GetInt(CrazyDrive.Sound);

		if(sound > 0)
		{
			_sound = true;
		}

		int vibration = Storage.GetInt(CrazyDrive.Vibration);
		
		if(vibration > 0)
		{
			_vibration = true;
		}

	}

	void OnGUI()
	{
		GUI.skin = CrazyDriveSkin; 
		
		GUI.Label(new Rect(10, 10,  Screen.width  - 20, _height1Percent * 10), "Main Menu");	

		GUI.skin.button.fontSize = _fontSize;
		GUI.skin.button.normal.textColor = Color.white;

		if(GUI.Button(new Rect(_width1Percent * 10f, _height1Percent * 20f, _width1Percent * 80f, _height1Percent * 12f), "Play"))
		{
			if(_sound)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}

			// With no petrol, a click only starts a 50-petrol purchase and no level is loaded.
			if(Storage.GetInt(CrazyDrive.Petrol) <= 0)
			{
				StoreInventory.BuyItem(CrazyDriveAssets.PETROL_50_ITEM.ItemId);
			}
			else
			{
				GetNextAvailableLevel();
			}
		}
		if(GUI.Button(new Rect(_width1Percent * 10f, _height1Percent * 40f, _width1Percent * 80f, _height1Percent * 12f), "Levels"))
		{
			if(_sound)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}
			Application.LoadLevel("Levels");
		}
		// Bought directly, with no petrol check.
		if(GUI.Button(new Rect(_width1Percent * 10f, _height1Percent * 60f, _width1Percent * 80f, _height1Percent * 12f), "500 Petrol"))
		{
			if(_sound)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}
			StoreInventory.BuyItem(CrazyDriveAssets.PETROL_500_ITEM.ItemId);
		}


		// The toggle buttons use smaller text, drawn black when off and white when on.
		GUI.skin.button.fontSize = (int)(_fontSize / 1.5);
		if(!_sound)
		{
			GUI.skin.button.normal.textColor = Color.black;
		}
		else
		{
			GUI.skin.button.normal.textColor = Color.white;
		}
		if(GUI.Button(new Rect(_width1Percent * 10f, _height1Percent * 85f, _width1Percent * 35f, _height1Percent * 10f), "Sound"))
		{
			// The click sound plays before sound is turned off, while turning it on is silent.
			if(_sound)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}

				Storage.SetInt(CrazyDrive.Sound, 0);
				_sound = false;
			}
			else
			{
				Storage.SetInt(CrazyDrive.Sound, 1);
				_sound = true;
			}
		}
		if(!_vibration)
		{
			GUI.skin.button.normal.textColor = Color.black;
		}
		else
		{
			GUI.skin.button.normal.textColor = Color.white;
		}
		if(GUI.Button(new Rect(_width1Percent * 55f, _height1Percent * 85f, _width1Percent * 35f, _height1Percent * 10f), "Vibrate"))
		{
			if(_sound)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}

			if(_vibration)
			{
				Storage.SetInt(CrazyDrive.Vibration, 0);
				_vibration = false;
			}
			else
			{
				Storage.SetInt(CrazyDrive.Vibration, 1);
				_vibration = true;
			}
		}
	}

	/// <summary>
	/// Picks the highest level from 1 to 30 whose Unlocked key holds 1, or 1 when none does.
	/// Example: with Unlocked2 and Unlocked5 set, level 5 is stored as current and its scene is
	/// loaded.
	/// </summary>
	private static void GetNextAvailableLevel()
	{

		int level = 1;


		for(int i = 1; i <=  30; i++)
		{
			if(Storage.GetInt(CrazyDrive.Unlocked + i.ToString()) == 1)
			{
				if(i >= level)
				{
					level = i;
				}
			}
		}

		Storage.SetInt(CrazyDrive.CurrentLevel, level);
		Application.LoadLevel("Level " + level);

	}


}
