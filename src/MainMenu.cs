/*
 * Runs the main menu screen. On start it reports the menu page to gameConfigs, shows the extra
 * buttons, forces fullscreen and scales each GUITexture to the screen from its size in a 1280x800
 * layout. Each frame, Escape activates the sure object, and a left click over a button loads a
 * scene, opens a store search, or shows achievements or the leaderboard.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GUITexture Title;
	public GUITexture MenuStrip;
	public GUITexture Settings;
	public GUITexture mGames;
	public GUITexture Store;
	public GUITexture Play;

	public GUITexture LBoard;
	public GUITexture Achievement;

	public GameObject sure;

	/// <summary>
	/// Reference layout size that every texture's width and height are measured against.
	/// </summary>
	float buildTexPageWidth = 1280;
	float  buildTexPageHeight = 800; 

	// Use this for initialization
	void Start () {

		// The menu actions and extra buttons run only when gameConfigs.mee exists.
		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page , 2);
			PlusButtonsAPIExample.mee.ShoweButtons();
		}
			
		Screen.fullScreen = true;
	


		GuiTextureSizer (MenuStrip, 1280, 113);
		GuiTextureSizer (this.Settings, 320, 113);
		GuiTextureSizer (mGames, 320, 113);
		GuiTextureSizer (Store, 320, 113);
		GuiTextureSizer (Play, 320, 113);
		GuiTextureSizer (Title, 703, 251);
		
		GuiTextureSizer (Achievement  , 34, 65);
		GuiTextureSizer (LBoard       , 65, 52);
		
		
	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetKeyDown(KeyCode.Escape)) {
			sure.SetActive(true);
		}

		if (Input.GetMouseButtonDown(0))
			
		{
			
			// Buttons that load a scene hide the extra buttons first; mGames, achievements and
			// leaderboard leave them shown.
			if (Play.GetScreenRect().Contains(Input.mousePosition))
			{
				
				PlusButtonsAPIExample.mee.HideButtons();
				Application.LoadLevel("UpgradeWeapon");
				
			}
			
			if (Settings.GetScreenRect().Contains(Input.mousePosition))
			{

				PlusButtonsAPIExample.mee.HideButtons();

				Application.LoadLevel("Settings");
			}
			
			if (Store.GetScreenRect().Contains(Input.mousePosition))
			{
				
				PlusButtonsAPIExample.mee.HideButtons();
				Application.LoadLevel("Store");
				
			}
			
			if (mGames.GetScreenRect().Contains(Input.mousePosition))
			{
				
				Debug.Log("MG");
				Application.OpenURL("market://search?q=pub:Example Studio");
				

			}
			
			if (Achievement.GetScreenRect().Contains(Input.mousePosition))
			{
				GSConfig.ShowAchievements();
			}
			
			if (LBoard.GetScreenRect().Contains(Input.mousePosition))
			{
				GSConfig.ShowLeaderBoard ();
			}


		}
	}
	
	
	void GuiTextureSizer( GUITexture guiTexture, float  textureWidth , float textureHeight)
	{
		
		// Scales by the ratio to the 1280x800 reference: Play's 320x113 on a 1920x1080 screen
		// becomes 480 by 152.55 pixels, with the inset anchored at 0,0.
		guiTexture.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight)  );
		
	}
	
}
