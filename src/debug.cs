/*
 * Shows the text stored under the "debug" key in a scrollable label, with a button that returns to
 * the main menu.
 */
using UnityEngine;

public class debug : MonoBehaviour {

	public GUISkin CrazyDriveSkin;
	private float _width1Percent;
	private float _height1Percent;
	private string _debug = string.Empty;
	public Vector2 scrollPosition = Vector2.zero;
	
	// Use this for initialization
	void Start () {
		_debug = Storage.GetString("debug");
		_width1Percent = Screen.width / 100f;
		_height1Percent = Screen.height / 100f;
	}

	private void OnGUI()
	{
		GUI.skin = CrazyDriveSkin;
		GUI.skin.label.fontSize =20;
		GUI.Label(new Rect(10,0,Screen.width -20,_height1Percent * 10),"Levels");

		// The content rect is twice the screen height inside a view 78% high, so the text can
		// scroll, and scrollPosition keeps the offset between frames.
		scrollPosition= GUI.BeginScrollView(new Rect(10,_height1Percent * 11,Screen.width -20,_height1Percent * 78),scrollPosition,new Rect(10,_height1Percent * 11,Screen.width -40,_height1Percent * 200f));
		GUI.Label(new Rect(10,_height1Percent*11, Screen.width-20, _height1Percent*200),_debug);
		GUI.EndScrollView();

		if(GUI.Button(new Rect(_width1Percent * 5,_height1Percent * 90,_width1Percent*90,_height1Percent *10),"Main Menu"))
		{
			Application.LoadLevel("Main Menu");
		}
	}
	
}
