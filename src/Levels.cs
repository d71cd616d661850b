/*
 * Lists levels 1 to 30 in a scroll view, where each button either loads its scene or starts an
 * unlock purchase, and any click first needs petrol. Unlock states are read once in Start into a
 * dictionary that OnGUI uses every frame. Update turns quick vertical swipes into scroll offsets.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

/*
 * Displays the current levels to choose from.  The objective is to unlock each level
 * by driving through each level without hitting any of the obstacles.
*/
public class Levels : MonoBehaviour {

	public GUISkin CrazyDriveSkin;

	private float _width1Percent; 
	private float _height1Percent;

	private bool _sound;

	private Dictionary<int, bool> _unlockedLevels = new Dictionary<int, bool>();

	private int _fontSize = (Screen.width + Screen.height) / 40;

	float startTime;
	Vector2 startPos;
	bool couldBeSwipe;

	public Vector2 scrollPosition = Vector2.zero;
	float minSwipeDist = 20.0f;
	float maxSwipeTime = 0.5f;

	// Use this for initialization
	void Start () {

		GetUnlockedLevels();

		_fontSize = (Screen.width + Screen.height) / 40;
		_width1Percent = Screen.width / 100f;
		_height1Percent = Screen.height / 100f;

		int sound = Storage.GetInt(CrazyDrive.Sound);

		if(sound > 0)
		{
			_sound = true;
		}
	}

	/// <summary>
	/// Level 1 counts as unlocked even with nothing stored; the others need a stored 1 under the
	/// Unlocked prefix plus their number.
	/// </summary>
	private void GetUnlockedLevels()
	{

		_unlockedLevels.Clear();

		for(int i = 1; i <=  30; i++)
		{
			int unlocked = Storage.GetInt(CrazyDrive.Unlocked + i.ToString());

			_unlockedLevels.Add(i, unlocked == 1 || i == 1);
		}
	}

	void OnGUI () {

		GUI.skin = CrazyDriveSkin;

		GUI.skin.button.normal.textColor = Color.white;
		GUI.skin.button.fontSize = _fontSize;

		GUI.Label(new Rect(10, 10, Screen.width - 20, _height1Percent * 10), "Levels");
		// The view shows 77 percent of the screen height while the content is 200 percent tall, so
		// the list has to scroll.
		scrollPosition = 
			GUI.BeginScrollView(new Rect(10, _height1Percent * 12, Screen.width - 20, _height1Percent * 77), scrollPosition, new Rect(10, _height1Percent * 11, Screen.width - 40, _height1Percent * 200));

		for(int i = 1; i <=  30; i++)
		{
			GUI.skin.button.fontSize = (int)(_fontSize / 1.5);

			//Unlocked Level
			if (_unlockedLevels[i] == true)
			{
				GUI.skin.button.normal.textColor = Color.white;
				// Rows are 6.5 percent of screen height apart, starting at i + 1: on a 1000-high
				// screen, level 1 sits at 130 and level 30 at 2015.
				if(GUI.Button(new Rect(_width1Percent * 10, _height1Percent * 6.5f * (i + 1), _width1Percent * 78, _height1Percent * 6f), "Level " + i))
				{
					if(_sound)
					{
						if(!audio.isPlaying)
						{
							audio.Play();
						}
					}

					TryToPlayLevel(i, true);
				}

			}
			else
			{
				//locked level
				GUI.skin.button.normal.textColor = Color.black;
				if(GUI.Button(new Rect(_width1Percent * 10, _height1Percent * 6.5f * (i + 1), _width1Percent * 78, _height1Percent * 6f), "Locked"))
				{
					if(_sound)
					{
						if(!audio.isPlaying)
						{
							audio.Play();
						}
					}

					TryToPlayLevel(i, false);
				}
			}

		}

		GUI.EndScrollView ();

		GUI.skin.button.normal.textColor = Color.white;
		GUI.skin.button.fontSize = _fontSize;

		if(GUI.Button(new Rect(_width1Percent * 5, _height1Percent * 90, _width1Percent * 90, _height1Percent * 10), "Main Menu"))
		{
			if(_sound)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}

			Application.LoadLevel("Main Menu");
		}
	}

	/// <summary>
	/// Petrol is checked first, so with none left any click, locked or not, only starts a 50-petrol
	/// purchase. Otherwise an unlocked level is stored as current and its scene, named Level plus
	/// the number, is loaded. A locked one is stored as the level to unlock before the unlock item
	/// is bought.
	/// </summary>
	private static void TryToPlayLevel(int i, bool unlocked)
	{
		if(Storage.GetInt(CrazyDrive.Petrol) <= 0)
		{
			StoreInventory.BuyItem(CrazyDriveAssets.PETROL_50_ITEM.ItemId);
		}
		else
		{
			if(unlocked)
			{
				Storage.SetInt(CrazyDrive.CurrentLevel, i);
				Application.LoadLevel("Level " + i);
			}
			else
			{
				Storage.SetInt(CrazyDrive.LevelToUnlock, i);
				StoreInventory.BuyItem(CrazyDriveAssets.LEVEL_UNLOCK_ITEM.ItemId);
			}
		}
	}

	void Update()
	{
		
		if (Input.touchCount > 0) 
		{
			Touch touch = Input.touches[0];
			
			switch (touch.phase) 
			{
				
			case TouchPhase.Began:
				
				couldBeSwipe = true;
				startPos = touch.position;
				startTime = Time.time;
				break;
				
			case TouchPhase.Ended:
				
				float swipeTime = Time.time - startTime;
				float swipeDist = (touch.position - startPos).magnitude;
				
				// A swipe must end within 0.5 seconds and travel more than 20 pixels; a vertical
				// change of 0 gets sign 1 and counts as up.
				if ((couldBeSwipe) && (swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist)) 
				{
					float swipeDirection = Mathf.Sign(touch.position.y - startPos.y);
					
					if (swipeDirection > 0f)
					{
						// Moves by twice the swipe length: a 100-pixel upward swipe adds 200 to
						// the scroll offset.
						scrollPosition = new Vector2(0, scrollPosition.y + (swipeDist * 2));

						if(scrollPosition.y < 0)
						{
							scrollPosition = new Vector2(0, 0);
						}
					}
					else
					{
						scrollPosition = new Vector2(0, scrollPosition.y - (swipeDist * 2));

						if(scrollPosition.y > Screen.height)
						{
							scrollPosition = new Vector2(0, Screen.height);
						}
					}
				}
				
				break;
			}
		}
	}

}
