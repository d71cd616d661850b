/*
 * Seeds default settings on the first launch, then loads the main menu after one second.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(LoadMainMenu());
	}

	IEnumerator LoadMainMenu()
	{
		int firstLoad = Storage.GetInt(CrazyDrive.FirstLoad);
		// A missing key reads as 0 through Storage.GetInt, so this runs only once.
		if (firstLoad == 0)
		{
			Storage.SetInt(CrazyDrive.FirstLoad,1);
			Storage.SetInt(CrazyDrive.Petrol,50);
			Storage.SetInt(CrazyDrive.Sound,1);
			Storage.SetInt(CrazyDrive.Vibration,1);
		}
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Main Menu");
	}
}
