/*
 * Draws the current level number and a left/right steering hint near the bottom of the screen,
 * sized in percentages of the screen.
 */
using UnityEngine;

public class Steering : MonoBehaviour {

	private float _width1Percent;
	private float _height1Percent;
	private int _font;
	private int _currentLevel = 0;

	
	// Use this for initialization
	void Start () {
		_currentLevel = Storage.GetInt(CrazyDrive.CurrentLevel);
		// Level values below 1, including an unset key, show as level 1.
		if(_currentLevel < 1)
			_currentLevel = 1;
		_width1Percent = Screen.width / 100f;
		_height1Percent = Screen.height / 100f;
		// Integer division truncates before the multiply: on 1280x720, (2000/100)*3 gives a font
		// size of 60.
		_font = (Screen.height + Screen.width)/100 *3;
	}

	private void OnGUI()
	{ 
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = _font;
		GUI.Label(new Rect(_width1Percent * 1,_height1Percent * 85,_width1Percent*99,_height1Percent * 10),"Level " + _currentLevel);
		GUI.skin.label.fontSize = _font-5;	
		GUI.Label(new Rect(_width1Percent * 1,_height1Percent * 90,_width1Percent*99,_height1Percent * 10),"<< Left <<  :  >> Right >>");

	}
}
