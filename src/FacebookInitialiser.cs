/*
 * Shows a share window with Facebook and Twitter buttons after a level is finished, and adds 10
 * petrol per finished social action, at most twice per level. One instance is kept across scene
 * loads. Other scripts call the static OpenWindow and CloseWindow, which only change static state
 * that OnGUI reads each frame. Start loads the button textures, hooks the profile library events
 * and initialises the library, and the buttons appear only after the library reports it is
 * initialised. Login and share requests go to the library, and its finish event updates the stored
 * petrol and the per-level share count.
 */
using UnityEngine;
using Soomla.Profile;
using Soomla;
using System;

/*
 * Manages the social sharing integration of this game.  What this does is that each time the user
 * completes a level, it displays a window to share the data on to facebook or twitter.  For every shared level
 * the user is rewarded 10 liters of petrol.
*/

public class FacebookInitialiser : MonoBehaviour {

	/// <summary>
	/// Static so that the static window calls from other scripts change the same flag the kept
	/// instance draws from.
	/// </summary>
	private static bool isVisible = false;
	/// <summary>
	/// Set only by the profile-initialised event, and until then OnGUI draws no buttons.
	/// </summary>
	private bool isInit = false;

	private static int currentLevel = 0;

	/// <summary>
	/// Provider whose contacts are fetched after a login; each connect button sets it just before
	/// calling Login.
	/// </summary>
	Provider targetProvider = Provider.FACEBOOK;

	/// <summary>
	/// Passed with every login and share request made to the profile library.
	/// </summary>
	Reward shareReward = new BadgeReward("share_reward", "10 Liters of Petrol");

	private static Texture2D tConnect;
	private static Texture2D tConnectPress;

	private static Texture2D tShare;
	private static Texture2D tSharePressed;
	
	private static Texture2D twConnect;
	private static Texture2D twConnectPress;
	
	private static Texture2D twShare;
	private static Texture2D twSharePressed;

	private static FacebookInitialiser instance = null;
	/// <summary>
	/// Keeps the first instance alive across scene loads; a later copy removes only this component
	/// and leaves its GameObject in place.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(this);
		}
	}

	// Use this for initialization
	void Start () {

		// The textures are static so that OpenWindow can later swap them for the no-petrol images.
		tConnect = (Texture2D)Resources.Load("Profile/BTN-Connect");
		tConnectPress = (Texture2D)Resources.Load("Profile/BTN-Connect-Press");

		tShare = (Texture2D)Resources.Load("Profile/BTN-Share");
		tSharePressed = (Texture2D)Resources.Load("Profile/BTN-Share-Press");

		twConnect = (Texture2D)Resources.Load("Profile/BTN-TW-Connect");
		twConnectPress = (Texture2D)Resources.Load("Profile/BTN-TW-Connect-Press");

		twShare = (Texture2D)Resources.Load("Profile/BTN-TW-Share");
		twSharePressed = (Texture2D)Resources.Load("Profile/BTN-TW-Share-Press");

		ProfileEvents.OnSoomlaProfileInitialized += new ProfileEvents.Action(() =>
		                                                                     {
			isInit = true;
		});

		ProfileEvents.OnUserRatingEvent += new ProfileEvents.Action(() =>
		                                                            {
		});

		// Fetches the first page of contacts from whichever provider the last connect button
		// chose.
		ProfileEvents.OnLoginFinished += new Action<UserProfile, string>((userProfile, payload) => {
			SoomlaProfile.GetContacts(targetProvider, 0, string.Empty);

		});
		ProfileEvents.OnLoginFailed += new Action<Provider, string, string> ((provider, message, payload) => {

		});
		ProfileEvents.OnLoginCancelled += new System.Action<Provider, string> ((provider, payload) => {

		});
		ProfileEvents.OnSocialActionFailed += new System.Action<Provider, SocialActionType, string, string> ((provider, actionType, message, payload) => {

		});
		// Rewards up to two shares per level, counted under a key made of the Shared prefix and
		// the level number. Example: on level 3 with petrol 5, the first finish stores petrol 15
		// and Shared3 as 1, the second stores 25 and 2, and any later finish changes nothing.
		ProfileEvents.OnSocialActionFinished += new Action<Provider, SocialActionType, string>
								((Provider provider, SocialActionType actionType, string payload) => {
			currentLevel = Storage.GetInt(CrazyDrive.CurrentLevel);
			int shares = Storage.GetInt(CrazyDrive.Shared + currentLevel.ToString());
			
			
			if(shares < 2)
			{
				int petrol = Storage.GetInt(CrazyDrive.Petrol);
				
				Storage.SetInt(CrazyDrive.Petrol, petrol + 10);
				Storage.SetInt(CrazyDrive.Shared + currentLevel.ToString(), shares + 1);
			}
			
		});

		ProfileEvents.OnGetContactsFinished += new Action<Provider, SocialPageData<UserProfile>, string> ((Provider provider, SocialPageData<UserProfile> spd, string payload) => {

		});

		SoomlaProfile.Initialize();

		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
	}

	/// <summary>
	/// Reloads the textures on every open because they are static and may still hold the other set
	/// from an earlier level.
	/// </summary>
	public static void OpenWindow()
	{
		currentLevel = Storage.GetInt(CrazyDrive.CurrentLevel);
		int shares = Storage.GetInt(CrazyDrive.Shared + currentLevel.ToString());
		
		// After two shares, the buttons show the no-petrol images. A level with fewer shares shows
		// the normal images again.
		if(shares >= 2)
		{
			tShare = (Texture2D)Resources.Load("Profile/BTN-Share-No-Petrol");
			twShare = (Texture2D)Resources.Load("Profile/BTN-TW-Share-No-Petrol");
			
			tConnect = (Texture2D)Resources.Load("Profile/BTN-Connect-No-Petrol");
			twConnect = (Texture2D)Resources.Load("Profile/BTN-TW-Connect-No-Petrol");
		}
		else
		{
			tShare = (Texture2D)Resources.Load("Profile/BTN-Share");
			twShare = (Texture2D)Resources.Load("Profile/BTN-TW-Share");

			tConnect = (Texture2D)Resources.Load("Profile/BTN-Connect");
			twConnect = (Texture2D)Resources.Load("Profile/BTN-TW-Connect");
		}

		isVisible = true;
	}

	public static void CloseWindow()
	{
		isVisible = false;
	}


	/// <summary>
	/// Runs in every scene because the object is kept across loads, so the Android back key quits
	/// the app from any screen.
	/// </summary>
	void Update () {
		if (Application.platform == RuntimePlatform.Android) 
		{
			if (Input.GetKeyUp(KeyCode.Escape)) 
			{
				Application.Quit();
			}
		}
	}
	
	void OnGUI()
	{

		if(isVisible == false)
		{
			return;
		}

		welcomeScreen();
	}
	
	/// <summary>
	/// Draws the two buttons only once the library is initialised. Each button shows Share when
	/// logged in to its provider and Connect otherwise. The writes go to the current skin's button
	/// style, so the chosen textures apply to the button drawn right after them.
	/// </summary>
	void welcomeScreen()
	{
		
		if(isInit)
		{
			if(SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
			{
				GUI.skin.button.normal.background = tShare;
				GUI.skin.button.hover.background = tShare;
				GUI.skin.button.active.background = tSharePressed;
				
				// Layout is in 640 by 1136 reference units; Facebook sits at y 50 and Twitter at y
				// 200, both 598 by 141.
				if (GUI.Button(new Rect(timesW(20f), timesH(50f), timesW(598f), timesH(141f)), string.Empty))
				{
					// Stored petrol changes only when the library raises its finish event, which
					// the handler in Start takes care of.
					SoomlaProfile.UpdateStory(Provider.FACEBOOK,
					                                "The Crazy Drive game is a simple but unique game. It challenges the gamer to drive through numerous obstacles without hitting them. It is meant to exite and exhilarate you. Give it a go, you will love it! #CrazyDrive",
					                                "I have completed Level " + Storage.GetInt(CrazyDrive.CurrentLevel),
					                                "Game - Crazy Drive",
					                                "Description",
					                          		"https://play.google.com/store/apps/details?id=com.example.crazydrive&hl=en",
					                          		"http://images.example/feature-graphic.jpg",
					                                null, shareReward);	
				}
			}
			else
			{
				GUI.skin.button.normal.background = tConnect;
				GUI.skin.button.hover.background = tConnect;
				GUI.skin.button.active.background = tConnectPress;
				
				if (GUI.Button(new Rect(timesW(20f), timesH(50f), timesW(598f), timesH(141f)), string.Empty))
				{
					targetProvider = Provider.FACEBOOK;
					SoomlaProfile.Login(Provider.FACEBOOK, null, shareReward);
				}
			}
			
			
			if(SoomlaProfile.IsLoggedIn(Provider.TWITTER))
			{
				GUI.skin.button.normal.background = twShare;
				GUI.skin.button.hover.background = twShare;
				GUI.skin.button.active.background = twSharePressed;
				
				if (GUI.Button(new Rect(timesW(20f), timesH(200f), timesW(598f), timesH(141f)), string.Empty))
				{

					SoomlaProfile.UpdateStory(Provider.TWITTER,
					                                "I have completed Level " + Storage.GetInt(CrazyDrive.CurrentLevel) + " #CrazyDrive",
					                                string.Empty,
					                                string.Empty,
					                                string.Empty,
					                                "http://links.example/crazydrive",
					                                string.Empty,
					                                null, shareReward);	
				}
			}
			else
			{
				GUI.skin.button.normal.background = twConnect;
				GUI.skin.button.hover.background = twConnect;
				GUI.skin.button.active.background = twConnectPress;
				
				
				if (GUI.Button(new Rect(timesW(20f), timesH(200f), timesW(598f), timesH(141f)), string.Empty))
				{
					targetProvider = Provider.TWITTER;
					SoomlaProfile.Login(Provider.TWITTER, null, shareReward);
				}
			}
		}
	}

	/// <summary>
	/// Scales an x value from the 640-wide reference layout to the screen: on a 1080-wide screen,
	/// 20 becomes 20 / 640 × 1080 = 33.75.
	/// </summary>
	float timesW(float val){
		return (val / 640.0f) * Screen.width;
	}
	
	/// <summary>
	/// Same scaling for y against 1136: on a 1920-high screen, 50 becomes about 84.5.
	/// </summary>
	float timesH(float val){
		
		return (val / 1136.0f) * Screen.height;
		
	}
}
