/*
 * Runs one level from its briefing to the result screen. Start finds the HUD and menu objects by
 * name and scales them to the screen. It then shows the task briefing with time frozen at scale 0
 * and the HUD hidden; tapping StartGame clears the briefing, restarts time and shows the HUD.
 * Update checks Escape and button taps each frame, and completes the level once the static
 * TargetFinished count reaches LevelTarget. The public fail methods and the completion check both
 * test LevelCompleted and LevelFailed, so whichever result comes first is the one that stands.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public GUITexture Task;
	public GUITexture Restart;
	public GUITexture ShootBtn;
	public GUITexture PauseBtn;
	public GUITexture ZoomBG;
	public GUITexture StartGame;
	public GUITexture TargetPic;
	public GUITexture MCNext;
	public GUITexture MFRetry;
	public GUITexture LevelCompledScreen;
	public GUITexture LevelFailedScreen;
	public GUITexture MGamesFinal;
	public GUITexture HomeFinal;
	public GUITexture UpgradeFinal;
	public GameObject ZoomSlider; 
	public int LevelTarget;
	/// <summary>
	/// Static, so the count outlives a scene load; Start resets it to 0 each time a level loads.
	/// </summary>
	public static int TargetFinished;
	public bool LevelCompleted;
	public bool LevelFailed;
	public GUIText TaskTitle;
	public GUIText TaskText;
	public GUIText MFMsg;
	public GUIText Money;
	public GUIText Bonus;
	public GUIText TotalReward;
	public GameObject Player;
	public GameObject PauseScreen;
	public bool FirstShoot;
	public bool FinalTarget;
	public AS_ActionCamera ActionCam;
	private int CurrentLevel;
	/// <summary>
	/// Reward per level, read as LevelReward[CurrentLevel-1]; Start fills 11 entries, matching the
	/// Level1 to Level11 scene names handled in AssignTask.
	/// </summary>
	public int[] LevelReward;
	public int HeadshotBonus;
	private float buildTexPageWidth = 1280;		//Define what the datum page width was for our texture pages 
	private float buildTexPageHeight = 800;		// and the height of course
	
	private  void pauseAd(){
		
		
	}
	void Start () {
		if(gameConfigs.mee !=null){
			gameConfigs.mee.runActions(gameConfigs.INGAME_page,2);
			PlusButtonsAPIExample.mee.HideButtons();
		}
		AudioSource.PlayClipAtPoint (Resources.Load("B4PLAY") as AudioClip,GameObject.Find("Player").transform.position);
		LevelReward=new int[]{4000,5000,8000,12000,15000,18000,20000,22000,25000,28000,30000};
		// The level number is the scene name after its first five characters, so "Level7" gives 7;
		// a shorter name or a non-numeric remainder makes Substring or int.Parse throw.
		CurrentLevel=int.Parse(Application.loadedLevelName.Substring(5));
		Debug.Log ("Cur level"+CurrentLevel);
		FinalTarget=false;
		ActionCam= GameObject.Find ("AS_ActionCamera").GetComponent<AS_ActionCamera>();
		LevelFailed=false;
		LevelCompleted=false;
		TargetFinished=0;
		HeadshotBonus=0;
		FirstShoot=false;
		// Each lookup is by object name, so a renamed scene object leaves Find returning null and
		// GetComponent throwing here.
		StartGame=GameObject.Find("StartGame").GetComponent<GUITexture>();
		TargetPic=GameObject.Find("TargetPic").GetComponent<GUITexture>();
		Task=GameObject.Find("TaskBG").GetComponent<GUITexture>();
		MGamesFinal=GameObject.Find("mGamesFinal").GetComponent<GUITexture>();
		HomeFinal=GameObject.Find("HomeFinal").GetComponent<GUITexture>();
		UpgradeFinal=GameObject.Find("UpgradeFinal").GetComponent<GUITexture>();		
		MCNext=GameObject.Find("MC-Next").GetComponent<GUITexture>();
		MFRetry=GameObject.Find("MF-Retry").GetComponent<GUITexture>();
		PauseScreen=GameObject.Find("PauseScreen").gameObject;
		ShootBtn=GameObject.Find("Shoot").GetComponent<GUITexture>();
		PauseBtn=GameObject.Find("PauseBtn").GetComponent<GUITexture>();
		ZoomBG=GameObject.Find("ZoomBG").GetComponent<GUITexture>();
		ZoomSlider=GameObject.Find("ZoomSlider").gameObject;
		PauseScreen=GameObject.Find("PauseScreen").gameObject;
		TaskTitle=GameObject.Find("TaskTitle").GetComponent<GUIText>();
		TaskText=GameObject.Find("TaskText").GetComponent<GUIText>();
		MFMsg=GameObject.Find("MFMsg").GetComponent<GUIText>();
		Money=GameObject.Find("RewardMoney").GetComponent<GUIText>();
		Bonus=GameObject.Find("RewardBonus").GetComponent<GUIText>();
		TotalReward=GameObject.Find("TotalBonus").GetComponent<GUIText>();

		//Size the texture, essentialy scaling it based on the screen width
		//We pass what the designed texturePage size is so the scale can calculated based on that.
		GuiTextureSizer(Task, 1280, 800);
		GuiTextureSizer(StartGame, 510, 110);
		GuiTextureSizer(TargetPic, 332, 353);
		GuiTextureSizer(PauseBtn, 50, 50);
		GuiTextureSizer(LevelCompledScreen, 1280, 800); 
		GuiTextureSizer(MCNext, 510, 108);
		GuiTextureSizer(LevelFailedScreen, 1280, 800); 
		GuiTextureSizer(MFRetry, 510, 108);
		GuiTextureSizer(MGamesFinal, 422, 108);
		GuiTextureSizer(HomeFinal, 422, 108);
		GuiTextureSizer(UpgradeFinal, 422, 108);
		
		
		// Font sizes track screen width: on a 1280-pixel-wide screen TaskText gets 1280*0.025 = 32
		// and TotalReward gets 1280*0.032 = 40.96, rounded to 41.
		TaskText.fontSize=Mathf.RoundToInt(Screen.width*0.025f);
		TaskTitle.fontSize=Mathf.RoundToInt(Screen.width*0.032f);
		TaskTitle.fontSize=Mathf.RoundToInt(Screen.width*0.032f);
		MFMsg.fontSize=Mathf.RoundToInt(Screen.width*0.025f);
		Money.fontSize=Mathf.RoundToInt(Screen.width*0.030f);
		Bonus.fontSize=Mathf.RoundToInt(Screen.width*0.030f);
		TotalReward.fontSize=Mathf.RoundToInt(Screen.width*0.032f);
		MFMsg.gameObject.SetActive(false);
		Money.gameObject.SetActive(false);
		Bonus.gameObject.SetActive(false);
		TotalReward.gameObject.SetActive(false);
		MGamesFinal.gameObject.SetActive(false);
		HomeFinal.gameObject.SetActive(false);
		UpgradeFinal.gameObject.SetActive(false);
		// Time stays frozen through the briefing until ShowHud sets the scale back to 1.
		Time.timeScale=0;
		HidePauseScreen();
		LevelCompledScreen.gameObject.SetActive(false);
		LevelFailedScreen.gameObject.SetActive(false);
		MFRetry.gameObject.SetActive(false);
		MCNext.gameObject.SetActive(false);
		AssignTask();
		HideHud();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape pauses only while play is running, the action camera isn't playing its shot and
			// no result has been reached. After a result, the check below sends Escape to the menu
			// instead, so the two never both act.
			if(!PauseScreen.activeInHierarchy && Time.timeScale>0 && !ActionCam.InAction && !LevelCompleted && !LevelFailed){
				Time.timeScale=0;
				HideHud();
				ShowPauseScreen();
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(LevelCompleted || LevelFailed){
				Application.LoadLevel("Menu");
			}
		}
		
		// Each button is hit-tested against its screen rect and must also be active, so hidden
		// buttons ignore taps that land on their area.
		if(Input.GetMouseButtonDown(0)){
			if(StartGame.GetScreenRect().Contains(Input.mousePosition)&& StartGame.gameObject.activeInHierarchy){ 
				RemoveTask();
				ShowHud();
			}
			// Next, Retry and Home act only at time scale 1, so they ignore taps while the pause
			// screen or briefing holds time at 0.
			if(MCNext.GetScreenRect().Contains(Input.mousePosition)&& MCNext.gameObject.activeInHierarchy && Time.timeScale==1){
				ActionCam.ClearTarget();
				ActionCam.SlowmotionNow(1,0);
				Application.LoadLevel("UpgradeWeapon");
			}
			if(MGamesFinal.GetScreenRect().Contains(Input.mousePosition)&& MGamesFinal.gameObject.active){ 
				Debug.Log("MG");
				Application.OpenURL("market://search?q=pub:Northwind Studio");
			}
			if(MFRetry.GetScreenRect().Contains(Input.mousePosition)&& MFRetry.gameObject.activeInHierarchy && Time.timeScale==1){
				ActionCam.ClearTarget();
				ActionCam.SlowmotionNow(1,0);
				Application.LoadLevel(Application.loadedLevelName);
			}
			if(HomeFinal.GetScreenRect().Contains(Input.mousePosition)&& HomeFinal.gameObject.activeInHierarchy  && Time.timeScale==1){
				ActionCam.ClearTarget();
				ActionCam.SlowmotionNow(1,0);
				Application.LoadLevel("Menu");
			}
			// Same pause as Escape; a result hides PauseBtn through HideHud, so this path is
			// closed afterwards.
			if(PauseBtn.GetScreenRect().Contains(Input.mousePosition) && PauseBtn.gameObject.activeInHierarchy &&  Time.timeScale>0 && !ActionCam.InAction){
				Time.timeScale=0;
				HideHud();
				ShowPauseScreen();
			}
			if(UpgradeFinal.GetScreenRect().Contains(Input.mousePosition) && UpgradeFinal.gameObject.active){
				Application.LoadLevel("UpgradeWeapon");
			}
		}
		
		// With LevelTarget 3, FinalTarget turns true once TargetFinished reaches 2; only Start
		// sets it back to false.
		if(TargetFinished==LevelTarget-1){
			FinalTarget=true;
		}
		// Setting LevelCompleted makes this block run once. The scale is forced to 1 because
		// Invoke counts scaled time, so FinishLevel fires 4 seconds later.
		if(TargetFinished>=LevelTarget && !LevelFailed && !LevelCompleted){
			Time.timeScale=1;
			LevelCompleted=true;
			HideHud();
			Invoke ("FinishLevel",4);
		}
	}
	
	/// <summary>
	/// Hides the shooting controls and switches off every Renderer under Player, leaving its
	/// objects and scripts active; ShowHud undoes each step.
	/// </summary>
	private void HideHud(){
		ShootBtn.enabled=false;
		ZoomSlider.GetComponent<GUITexture>().enabled =false;
		ZoomBG.gameObject.SetActive(false);
		PauseBtn.gameObject.SetActive(false);
		Hide(Player,false);
		
	}
	private void HidePauseScreen(){
		PauseScreen.gameObject.SetActive(false);
	}
	private void ShowPauseScreen(){
		PauseScreen.gameObject.SetActive(true);
	}
	/// <summary>
	/// Setting the scale to 1 here is what ends the frozen briefing.
	/// </summary>
	private void ShowHud(){
		Time.timeScale=1;
		ShootBtn.enabled=true;
		PauseBtn.gameObject.SetActive(true);
		ZoomSlider.GetComponent<GUITexture>().enabled =true;
		ZoomBG.gameObject.SetActive(true);
		Hide(Player,true);
	}
	
	/// <summary>
	/// Once StartGame is inactive, its check in Update no longer passes, so the briefing can be
	/// dismissed only once.
	/// </summary>
	private void RemoveTask(){
		TaskText.text=string.Empty;
		TaskTitle.text=string.Empty;
		Task.gameObject.SetActive(false);
		StartGame.gameObject.SetActive(false);
		TargetPic.gameObject.SetActive(false);
	}
	 
	private void ad(){
		
		// The level-complete page actions run only when gameConfigs.mee exists.
		if(gameConfigs.mee !=null){
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,2);
			PlusButtonsAPIExample.mee.HideButtons();
		}
		
	}
	/// <summary>
	/// Reached 4 seconds after completion; CurrentLevel must be 1 to 11 for the LevelReward lookups
	/// below.
	/// </summary>
	public void FinishLevel(){
		Invoke("ad",0.7f);
		AudioSource.PlayClipAtPoint (Resources.Load("LFinish") as AudioClip,GameObject.Find("AS_ActionCamera").transform.position);
		if(CurrentLevel < 7){ 
			// Counts completions of levels 1 to 6; GetInt gives 0 for a missing key, so the first
			// completion stores 1.
			PlayerPrefs.SetInt("PDummyCounter",PlayerPrefs.GetInt("PDummyCounter")+1);	
		}
		LevelCompleted=true;
		// This runs before the unlock step, so only a replay of a level beaten before gets the
		// halved reward. Integer division: 8000 with a 501 headshot bonus pays (8000+501)/2 =
		// 4250, while the two lines shown read 4000 and 250.
		if(PlayerPrefs.GetInt("UnlockedLevels")>CurrentLevel){
			PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+((LevelReward[CurrentLevel-1]+HeadshotBonus)/2));
			 Money.text="Money      : "+LevelReward[CurrentLevel-1]/2;
			Bonus.text="HeadShot : "+HeadshotBonus/2;
			TotalReward.text="Total Reward: "+(LevelReward[CurrentLevel-1]+HeadshotBonus)/2;
		}
		else{
			// A first clear pays the full amount: level 3 with a headshot bonus of 500 adds 8000 +
			// 500 = 8500 to TotalMoney.
			PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+LevelReward[CurrentLevel-1]+HeadshotBonus);
			Money.text="Money      : "+LevelReward[CurrentLevel-1];
			Bonus.text="HeadShot : "+HeadshotBonus;
			TotalReward.text="Total Reward: "+(LevelReward[CurrentLevel-1]+HeadshotBonus);
		}
		// Unlocks the next level only from the highest unlocked one, and this step stores at most
		// 11: with UnlockedLevels 4, finishing level 4 stores 5, while replaying level 2 changes
		// nothing.
		if(CurrentLevel ==PlayerPrefs.GetInt("UnlockedLevels") && CurrentLevel<11)
			PlayerPrefs.SetInt("UnlockedLevels",CurrentLevel+1);

		Debug.Log ("TotalMoney"+PlayerPrefs.GetInt("TotalMoney"));
		Money.gameObject.SetActive(true);
		Bonus.gameObject.SetActive(true);
		TotalReward.gameObject.SetActive(true);
		LevelCompledScreen.gameObject.SetActive(true);
		MCNext.gameObject.SetActive(true);
		MGamesFinal.gameObject.SetActive(true);
		HomeFinal.gameObject.SetActive(true);
		UpgradeFinal.gameObject.SetActive(true);
		// Achievements are checked 1 second after the result screen is shown.
		Invoke("checkAch",1f);
	}
	 
	private void ad1(){
		// Runs the level-fail page actions, but only when gameConfigs.mee exists.
		if(gameConfigs.mee !=null){
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,2);
			PlusButtonsAPIExample.mee.HideButtons();
		}
		
	}
	void checkAch(){
		GSConfig.CheckAchievments();
	}
	/// <summary>
	/// Every fail method follows the same pattern: set the message, mark the level failed, hide the
	/// HUD, then show the failure screen half a second later. The guard makes a repeat call, or a
	/// call after completion, do nothing.
	/// </summary>
	public void KilledInnocent(){
		if(!LevelCompleted && !LevelFailed){
			MFMsg.text="You Killed  an innocent\nTake closer look";
			LevelFailed=true;
			HideHud();
			Invoke ("YouFailed",0.5f);
		}
	}
	public void TargetRanAway(){
		if(!LevelCompleted && !LevelFailed){
			MFMsg.text="Be Fast \n Target Ran away";
			LevelFailed=true;
			HideHud();
			Invoke ("YouFailed",0.5f);
		}
	}
	public void HitHeadOnly(){
		if(!LevelCompleted && !LevelFailed){
			MFMsg.text="Hit Head Only";
			LevelFailed=true;
			HideHud();
			Invoke ("YouFailed",0.5f);
		}
	}
	public void HitHimBefore(){
		if(!LevelCompleted && !LevelFailed){
			MFMsg.text="Hit him before he exploded";
			LevelFailed=true;
			HideHud();
			Invoke ("YouFailed",0.5f);
		}
	}
	/// <summary>
	/// Only levels 9 and 10 set a message here; on any other level MFMsg keeps the text it already
	/// had.
	/// </summary>
	public void TheyCantLookBack(){
		if(!LevelCompleted && !LevelFailed){
			if(CurrentLevel==10){
				MFMsg.text="People can't  Look Back";
			}
			if(CurrentLevel==9){
				MFMsg.text="Kill him before he find you";
			}
			LevelFailed=true;
			HideHud();
			Invoke ("YouFailed",0.5f);
		}
	}
	/// <summary>
	/// Shows the failure screen with Retry rather than Next; the fail-page actions follow 0.7
	/// seconds later through ad1.
	/// </summary>
	private void YouFailed(){
		Invoke("ad1",0.7f);
		AudioSource.PlayClipAtPoint (Resources.Load("LFail") as AudioClip,GameObject.Find("AS_ActionCamera").transform.position);
		LevelFailedScreen.gameObject.SetActive(true);
		MFMsg.gameObject.SetActive(true);
		MFRetry.gameObject.SetActive(true);
		MGamesFinal.gameObject.SetActive(true);
		HomeFinal.gameObject.SetActive(true);
		UpgradeFinal.gameObject.SetActive(true);
	}
	/// <summary>
	/// Text is chosen by exact scene name; a scene outside Level1 to Level11 leaves both GUITexts
	/// as they were.
	/// </summary>
	private void AssignTask(){
		if(Application.loadedLevelName=="Level1"){
			TaskTitle.text="FIRST SHOOT";
			TaskText.text="Shoot the Zombie";
		}
		if(Application.loadedLevelName=="Level2"){
			TaskTitle.text="MOST WANTED";
			TaskText.text="Shoot the Zombie";
		}
		if(Application.loadedLevelName=="Level3"){
			TaskTitle.text="MOST WANTED";
			TaskText.text="KILL the Zombie!";
		}
		if(Application.loadedLevelName=="Level4"){
			TaskTitle.text="MEETING POINT";
			TaskText.text="Eliminate Both the Zombies!";
		}
		if(Application.loadedLevelName=="Level5"){
			TaskTitle.text="SHARP SHOOTER";
			TaskText.text="Kill the Zombie hiding \nin the Building";
		}
		if(Application.loadedLevelName=="Level6"){
			TaskTitle.text="AIM&SHOOT";
			TaskText.text="Shoot to kill all the Zombies,\n no mercy!";
		}
		if(Application.loadedLevelName=="Level7"){
			TaskTitle.text="CATCH THE ZOMBIE";
			TaskText.text="Shoot the Zombie before it vanishes";
		}
		if(Application.loadedLevelName=="Level8"){
			TaskTitle.text="ZOMBIE SUICIDE BOMBER";
			TaskText.text="Eliminate Zombie Suicide Bomber ";
		}
		if(Application.loadedLevelName=="Level9"){
			TaskTitle.text="HIGH ALERT";
			TaskText.text="Shoot the Zombies hiding , \n on the terrace ";
		}
		if(Application.loadedLevelName=="Level10"){
			TaskTitle.text="ZOMBIES ON TOP ";
			TaskText.text="Kill all the Zombies on, \n the rooftop";
		}
		if(Application.loadedLevelName=="Level11"){
			TaskTitle.text="STOP THEM OR LOSE";
			TaskText.text="Don't let them escape";
		}
	}

	
	 /// <summary>
	 /// Only Renderer components change; GetComponentsInChildren without an argument skips inactive
	 /// children, so their renderers keep their state.
	 /// </summary>
	 void Hide(GameObject gameObject, bool show)
	{
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();

		foreach (Renderer r in renderers)
		{
			r.enabled = show;
		}
	}
	
	/// <summary>
	/// Width and height scale separately from the 1280×800 design page. On a 1920×1080 screen, a
	/// 510×110 texture becomes 1920*510/1280 = 765 by 1080*110/800 = 148.5 pixels, so aspect
	/// follows the screen's shape. The inset starts at 0,0, so placement comes from the object's
	/// transform.
	/// </summary>
	void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
	{
		guiTexture.pixelInset = new Rect( 0, 0, Screen.width* (textureWidth/ buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
}
