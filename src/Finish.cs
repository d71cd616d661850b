/*
 * Ends a level when something enters the finish trigger. It announces game over, opens the share
 * window, unlocks the next level and shows a growing You Win label with a Levels button.
 */
using UnityEngine;
using System.Collections;

/*
 * On finish of each mission, this script handles all the game over logic such as unlocking
 * the next level as well progress the user to the next screen.
*/

public class Finish : MonoBehaviour {
	
	public GUISkin CrazyDriveSkin;
	
	private bool _display;

	private int _font;
	private int _fontSize = (Screen.width + Screen.height) / 40;

	private int _currentLevel;
	private bool _sound;
	
	void OnTriggerEnter(Collider other)
	{
		NotificationCenter.DefaultCenter().PostNotification(this, CrazyDrive.GameOver);
		FacebookInitialiser.OpenWindow();

		StartCoroutine(BringInYouWin());

		Storage.SetInt("Finished", 1);
		_display = true;

		// Example: finishing level 4 stores 1 under Unlocked5, which the level list and the Play
		// button read.
		Storage.SetInt(CrazyDrive.Unlocked + (_currentLevel+1).ToString(), 1);
	}
	
	IEnumerator BringInYouWin()
	{
		// Integer division: on a 640 by 1136 screen, 1136 / 640 is 1, so the font grows to 55, one
		// step per wait; when width exceeds height the target is 0 and the loop ends at once.
		while(_font < (Screen.height / Screen.width) * 55)
		{
			_font ++;
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	void Start () {
		_currentLevel = Storage.GetInt(CrazyDrive.CurrentLevel);
		int soundInt = Storage.GetInt(CrazyDrive.Sound);
		
		_fontSize = (Screen.width + Screen.height) / 40;

		if(soundInt > 0)
		{
			_sound = true;
		}

		// Closes any share window left open from an earlier finish.
		FacebookInitialiser.CloseWindow();
	}

	void OnGUI()
	{
		if(_display)
		{
			GUI.skin = CrazyDriveSkin;
			
			GUI.skin.label.fontSize = _font;
			GUI.Label(new Rect(0, Screen.height/3f, Screen.width, Screen.height/8), "You Win!");
			
			GUI.skin.button.fontSize = _fontSize;
			
			if(GUI.Button(new Rect(0, Screen.height/1.5f, Screen.width, Screen.height/8), "Levels"))
			{
				if(_sound)
				{
					if(!audio.isPlaying)
					{
						audio.Play();		
					}
				}

				FacebookInitialiser.CloseWindow();
				Application.LoadLevel("Levels");
			}
		}
	}
}
