/*
 * Runs the top-level screen flow from Update: each frame it plays menu or level music for the
 * current mainstate and moves between MENU, SETTINGS, TUTORIAL and GAMEOVER on button touches read
 * through InputManager against GUIManager_Main areas. Other scripts reach it through the static
 * Instance, and LevelManager changes mainstate itself during a run. Settings toggles write through
 * Preferences, and ads go through ShowAds. Each screen's buttons are tested in an if/else chain,
 * so at most one button is handled per frame, in the order written.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Top-level screen state machine; LevelManager only runs while mainstate is GAME.
/// </summary>
public class Main : MonoBehaviour { 
	/// <summary>
	/// Assigned in Awake, so Instance returns null to any caller that runs before this Awake.
	/// </summary>
	private static Main instance;
	
	public MainStates mainstate;
	
	public string GameCenter_LeaderBoard = string.Empty;
	/// <summary>
	/// isGameCenterEnabled reads only this flag, so the game-over leaderboard button does nothing
	/// while it is false.
	/// </summary>
	public bool gameCenter = false;  
	/// <summary>
	/// LevelManager.CallGameEnd picks which leaderboard to report the score to by this flag.
	/// </summary>
	public bool PaidVersion;
	
    public string URL_RATE_ANDROID = "http://www.rating-site.example/wrongway/rateandroid";
	public string URL_RATE_IOS = "http://www.rating-site.example/wrongway/rateios/pro.php";
	
	private static Dictionary<string, string> appIds = null;
	
	public enum MainStates
	{
		MENU,
		GAME,
		SETTINGS,
		TUTORIAL,
		GAMEOVER,
	}
	
	public static Main Instance 
	{
		get
		{
			return instance;
		}
	}

	
	void Awake() 
	{
		// Caps the frame rate and keeps the screen awake during play, since tilt input means no
		// touches for long stretches.
		Application.targetFrameRate=60; 
		instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Camera.main.orthographicSize = 10;
		}else if (Application.platform == RuntimePlatform.Android)
		{
        	Camera.main.orthographicSize = 10;
		}else 
		{
			 Camera.main.orthographicSize = 10;
		}
	}
	
	void Start() 
	{

        ShowAds();
		// Authentication result only gets logged; leaderboard UI access is gated by the gameCenter
		// flag instead.
		Social.localUser.Authenticate(SocialAuthcallback);
		// MENU is also the enum's default value, so Update already treats the game as on the menu
		// before this line runs.
		mainstate = MainStates.MENU;
	}
	
	void Update() 
	{
		switch(mainstate) 
		{
			case MainStates.MENU:
			
			{
				SoundManager.Instance.PlayMenu();
				if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_MainMenu_Start) == true ) 
				{
					// LevelManager sees GAME on its next Update and runs its LOAD step, which
					// starts a new run or resumes a stopped one depending on isStop.
					mainstate = MainStates.GAME;
				}else if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_MainMenu_Settings) == true ) 
				{
					mainstate = MainStates.SETTINGS;
				}else if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_MainMenu_More) == true ) 
				{
                    // The More button shows an ad rather than opening another screen.
                    ShowAds();
				}
				break;
			}
			case MainStates.SETTINGS:
			
			{
				SoundManager.Instance.PlayMenu();
				if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_Settings_FXON.pixelInset) == true ) 
				{
					// Each toggle saves at once, so the choice survives a restart without a
					// separate save step.
					Preferences.Instance.fxEnabled = !Preferences.Instance.fxEnabled;
					Preferences.Instance.SaveConfigs();
				}else if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_Settings_MUSICON.pixelInset) == true ) 
				{
					Debug.Log("Teste!");
					Preferences.Instance.musicEnabled = !Preferences.Instance.musicEnabled;
                    Preferences.Instance.SaveConfigs();
				}else if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_Settings_Rate) == true ) 
				{
					Debug.Log("Teste!");
					// Only iPhone opens the iOS link; every other platform, the editor included,
					// opens the Android one.
					if(Application.platform == RuntimePlatform.IPhonePlayer)
					{
						Application.OpenURL(URL_RATE_IOS);
					}else
					{
						Application.OpenURL(URL_RATE_ANDROID);
					}
				}else if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_Settings_Instruc) == true ) 
				{
					mainstate = MainStates.TUTORIAL;
				}else if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_Settings_Back) == true ) 
				{
					mainstate = MainStates.MENU;
				}	
			
				break;
			}
			case MainStates.TUTORIAL:
			{
				if (InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_TutorialButton) == true)
				{
					mainstate = MainStates.SETTINGS;
				}
				break;
			}
			case MainStates.GAME:
			
			{
				// Besides keeping the level music playing, this state has no buttons here;
				// LevelManager handles the run and moves mainstate to MENU or GAMEOVER.
				SoundManager.Instance.PlayLevel();
				
				break;
			}
			case MainStates.GAMEOVER:
			
			{
				SoundManager.Instance.PlayMenu();
				if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_GameOver_AdLink) == true ) 
				{
					ShowAds();
				}else if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_MainMenu_Leaderboard) == true && isGameCenterEnabled() ) 
				{
					Social.ShowLeaderboardUI();				
				}else if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_GameOver_Back) == true ) 
				{
					mainstate = MainStates.MENU;
				}
				break;
			}

		}
	}

    public void ShowAds()
    {
        // AdsControl.Instance must already exist when Start calls this.
        AdsControl.Instance.showAds();
    }

	public  bool  isGameCenterEnabled()
	{
		return gameCenter;
	}

	void SocialAuthcallback(bool success)
	{
		if (success)
		{
			Debug.Log("authentication done successfuly");	
		}
		else
		{
			Debug.Log("authentication not done successfuly");		
		}
	}
}
