/*
 * Runs a pause overlay: on start it scales each button texture to the current screen from a
 * 1280x800 reference layout and caches the player. Each frame, a click inside an active button or
 * the Escape key restores normal time. The overlay then either loads a scene after a delay or
 * closes itself, re-enabling the player's renderers and asking the game manager to show the HUD.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour {

	public GUITexture PauseBG;
	public GUITexture PHome;
	public GUITexture PSound;
	public GUITexture PRestart;
	public GUITexture PmGames;
	public GUITexture PClose;

	
	GameObject Player;
	AS_ActionCamera ActionCam;
	private float buildTexPageWidth  = 1280f;
	private float buildTexPageHeight = 800f;
	
	// Use this for initialization
	void Start () {		
		Player=GameObject.Find("Player").gameObject;
		
		GuiTextureSizer(PauseBG,537,412);
		GuiTextureSizer(PHome,175,336);
		GuiTextureSizer(PSound,175,336);
		GuiTextureSizer(PRestart,175,336);
		GuiTextureSizer(PmGames,175,336);
		GuiTextureSizer(PClose,46,46);
		
		
		ActionCam=GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>();
	}
	
	// Update is called once per frame
	void Update () {
		
		//Back key or mouse or touch
		if (Input.GetMouseButtonDown(0) ){ 
			if (PHome.GetScreenRect().Contains(Input.mousePosition) && PHome.gameObject.activeInHierarchy){
				// Time must run again before Invoke, because Invoke waits in scaled time and would
				// never fire while the game is paused at zero.
				Time.timeScale=1;
				Invoke("GoToHome",0.1f);
			}
			if (PRestart.GetScreenRect().Contains(Input.mousePosition) && PRestart.gameObject.activeInHierarchy){
				Time.timeScale=1;
				Invoke("RestartLevel",1.0f);
			}			
			if (PClose.GetScreenRect().Contains(Input.mousePosition) && PClose.gameObject.activeInHierarchy){
				Time.timeScale=1;
				gameObject.SetActive(false);
				Hide(Player,true);
				GameObject.Find("GameManager").SendMessage("ShowHud");
			}
			if (PmGames.GetScreenRect().Contains(Input.mousePosition) && PmGames.gameObject.activeInHierarchy){
				Application.OpenURL("market://search?q=pub:Placeholder Studio");
			}
		}
		// Escape repeats the close button's steps, so both ways out leave the same state.
		if (Input.GetKeyDown(KeyCode.Escape)){ 
			Time.timeScale=1;
				gameObject.SetActive(false);
				Hide(Player,true);
				GameObject.Find("GameManager").SendMessage("ShowHud");
		}
	}
	
	
	/// <summary>
	/// The parameter shadows the component's own gameObject, so only the passed object's renderers,
	/// its own and its children's, are switched.
	/// </summary>
	void Hide(GameObject gameObject,bool show){
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		foreach (Renderer renderer in renderers){
			renderer.enabled = show;	
			
		}
	}
	
	void GuiTextureSizer(GUITexture guiTexture,float textureWidth,float textureHeight){
		// Example: a 537x412 texture on a 1920x1080 screen gets a 805.5x556.2 inset anchored at
		// the texture's origin.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight /buildTexPageHeight));
	}
		
	void GoToHome(){
		Application.LoadLevel("Menu");
	}
	
	void  RestartLevel (){
		Application.LoadLevel(Application.loadedLevelName);
	}
	

	
}
