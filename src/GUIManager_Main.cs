using UnityEngine;

/// <summary>
/// The screens' buttons: plain rects, and textures for those shown only on some screens.
/// </summary>
public class GUIManager_Main : MonoBehaviour {
	
	private static GUIManager_Main instance;
	
	public Rect GUI_MainMenu_Start;
	public Rect GUI_MainMenu_Settings;
	public Rect GUI_MainMenu_More;
	public Rect GUI_MainMenu_Leaderboard;
	public Rect GUI_Settings_Rate;
	public Rect GUI_Settings_Instruc;
	public Rect GUI_Settings_Back;
	public Rect GUI_TutorialButton;
	public Rect GUI_GameOver_AdLink;
	public Rect GUI_GameOver_Back;
	
	public GUITexture GUI_Settings_FXON;
	public GUITexture GUI_Settings_MUSICON;
	public GUITexture GUI_MenuReturn;
	public GUITexture GUI_Ammo;
	
	public static GUIManager_Main Instance 
	{
		get
		{
			return instance;
		}
	}
	
	void Awake () 
	{
		instance = this;
	}
	
	/// <summary>
	/// Needs Main.Instance and all four textures set before the first Update, or it throws. Sound
	/// toggles show only in settings; return and ammo only in a run.
	/// </summary>
	void Update () 
	{
		bool settings = Main.Instance.mainstate == Main.MainStates.SETTINGS;
		bool game = Main.Instance.mainstate == Main.MainStates.GAME;
		GUI_Settings_FXON.enabled = settings;
		GUI_Settings_MUSICON.enabled = settings;
		GUI_MenuReturn.enabled = game;
		GUI_Ammo.enabled = game;
	}
}
