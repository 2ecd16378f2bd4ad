/*
 * Runs one level of the game scene, from setup through the end screens. Start reads the level
 * number from the scene name, applies the selected cycle's materials and parts, then finds and
 * sizes every HUD and panel texture before hiding the panels and starting the repeating cold-level
 * timer. Each frame, Update redraws the cold bar and sales counter and tests a mouse click against
 * each button's screen rect. Once SalesFinihed reaches TargetSale it banks the earnings and
 * schedules LevelComplet; LevelFail shows the other end panel. Pausing, resuming and the end
 * screens all work through Time.timeScale, which the methods set in turn.
 */
using System;
using UnityEngine;


public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Percentage from 0 to 100. It starts at 100 in Start, loses one point per HeatEffect tick,
	/// and sets both the cool bar's width and when the FreezNow warning shows.
	/// </summary>
	public int ColdLevel;



	/// <summary>
	/// Parent objects of the three panels. Start finds them, then switches them off. The completion
	/// panel is switched on in LevelComplet, the fail panel in LevelFail, and the pause panel on a
	/// pause click.
	/// </summary>
	public GameObject LCParent;
	public GameObject LFParent;
	public GameObject PParent;
	public GameObject inGameHUD;
	public GUITexture TaskBG;
	public GUITexture PauseHUD;
	public GUITexture CoolBar;
	public GUITexture CoolBarFrame;
	public GUITexture DollerBG;
	public GUITexture TimerBG;
	public GUITexture FreezNow;
	public GUITexture CoolingDown;
	public GUITexture CoolBarBg;
	public GUITexture LCBG;
	public GUITexture LCNext;
	public GUITexture LCHome;
	public GUITexture LCStore;
	public GUITexture LCmGames;
	public GUITexture LCAcheive;
	public GUITexture LCShare;
	public GUITexture LCLdb;
	public GUITexture LCFb;
	public GUITexture LCWapp;
	public GUITexture LCFMsg;
	public GUITexture LCTwtr;
	public GUITexture LFBG;
	public GUITexture LFRetry;
	public GUITexture LFHome;
	public GUITexture LFStore;
	public GUITexture LFmGames;
	public GUITexture LFAcheive;
	public GUITexture LFShare;
	public GUITexture PBG;
	public GUITexture PResume;
	public GUITexture PHome;
	public GUITexture PStore;
	public GUITexture PSettings;
	public GUITexture PRestart;
	public GUITexture PMgames;
	public GUITexture PSound;
	public GUIText ColdLevelText;
	public GUIText SalesText;
	public GUIText TaskText;
	public GUIText AlertText;
	/// <summary>
	/// Overwritten in Start by AssignCurrentLevel, so any inspector value is replaced by the number
	/// taken from the scene name.
	/// </summary>
	public int CurrentLevel;
	public int TargetSale;
	public int SalesFinihed;
	/// <summary>
	/// Each flag stays true for the rest of the scene, so the completion and fail sequences each
	/// run at most once and the pause button ignores clicks after either.
	/// </summary>
	bool LevelCompleted;
	bool LevelFailed;
	/// <summary>
	/// Width in pixels of the cool bar at ColdLevel 100, captured after the bar is sized for the
	/// current screen.
	/// </summary>
	float ColdBarMaxWidth;
	public GUIText LCMoney;
	public GUIText LCTotalSales;
	public GUIText LFMoney;
	public GUIText LFTotalSales;
	public Renderer JackDress;
	public Renderer JackCap;
	public Renderer CycleTex;
	public Material[] JacKDressMat;
	public Material[] JackCapMat;
	public Material[] CycleTexMat;
	public GameObject[] FrontParts;
	public GameObject[] BodyParts;
	/// <summary>
	/// Seconds between cold-level drops, indexed by SelectedCycle - 1. Cycle 1 drops a point every
	/// 0.4 s, so 100 points are gone about 41 s in, counting the 1 s start delay; cycle 5 takes
	/// about 71 s.
	/// </summary>
	public float[] CoolingFactor=new float[]{.4f,.5f,.6f,.6f,.7f};
	public AudioClip LCAudio;
	public AudioSource BgSource;
	/// <summary>
	/// The pulse direction and alpha are shared by all three fading texts in FixedUpdate rather
	/// than kept per element.
	/// </summary>
	private bool increment = false;
	private float alpha;
	private Color defaultColor = new Color (0.5F, 0.5F, 0.5F, .5F);
	/// <summary>
	/// Tint applied to a button when it is clicked.
	/// </summary>
	private Color clickColor = new Color (0.4F, 0.4F, 0.4F, .5F);
	public GUITexture HelpBG;
	public GUITexture StartBtn;
	/// <summary>
	/// Reference screen size for all pixel sizes passed to GuiTextureSizer.
	/// </summary>
	float buildTexPageWidth=1280;
	float buildTexPageHeight=800;

	// Use this for initialization
	void Start ()
	{
		// Must run first because the task text and the level 1 help lookup below both depend on
		// CurrentLevel.
		AssignCurrentLevel ();
		if (gameConfigs.mee)
						gameConfigs.mee.runActions (gameConfigs.INGAME_page);
		// GetInt returns 0 for a missing key, so a first run falls back to cycle 1. Every lookup
		// below uses SelectedCycle - 1 as a zero-based index.
		if (PlayerPrefs.GetInt ("SelectedCycle") == 0)
						PlayerPrefs.SetInt ("SelectedCycle", 1);
		JackDress.material = JacKDressMat [PlayerPrefs.GetInt ("SelectedCycle") - 1];
		JackCap.material = JackCapMat [PlayerPrefs.GetInt ("SelectedCycle") - 1];
		// All parts are hidden first so that only the selected cycle's front and body stay active.
		foreach (var BodyPart in BodyParts) {
						BodyPart.SetActive (false);
				}
		foreach (var FrontPart in FrontParts) {
						FrontPart.SetActive (false);
				}
		FrontParts [PlayerPrefs.GetInt ("SelectedCycle") - 1].SetActive (true);
		BodyParts [PlayerPrefs.GetInt ("SelectedCycle") - 1].SetActive (true);
		
		// Resetting TodaySale at each level start means the totals banked on completion or failure
		// hold only this run's earnings.
		PlayerPrefs.SetInt ("TodaySale", 0);
		BgSource = GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ();
		TimerBG=GameObject.Find("TimerBG").guiTexture;
		// GUITexture positions are in viewport units, where 0 to 1 spans the screen on each axis.
		TimerBG.transform.position=new Vector2(0.79f,0.896f);
		DollerBG=GameObject.Find("DollerBG").guiTexture;
		DollerBG.transform.position=new Vector2(0.67f,0.887f);
		
		GuiTextureSizer(TimerBG,168,56);
		GuiTextureSizer(DollerBG,144,76);
		
		//****************************INGAME_Hud_refrences***************************//
		inGameHUD = GameObject.Find ("inGame").gameObject;
		FreezNow = GameObject.Find ("FreezNow").guiTexture;
		CoolingDown=GameObject.Find("CoolingDown").guiTexture;

		// *********************************Pause panel references***************************//
		PParent = GameObject.Find ("PParent").gameObject;
		PBG = GameObject.Find ("PBG").guiTexture;

		PHome = GameObject.Find ("PHome").guiTexture;
		// Pause buttons start below the screen (negative y) and slide up with iTween when the game
		// is paused.
		PHome.transform.position = new Vector3 (.3f, -.4f, -205.6f);

		PResume = GameObject.Find ("PResume").guiTexture;
		PResume.transform.position = new Vector3 (.74f, -.76f, -205.6f);

		PStore = GameObject.Find ("PStore").guiTexture;

		PSettings = GameObject.Find ("PSettings").guiTexture;

		PRestart = GameObject.Find ("PRestart").guiTexture;
		PRestart.transform.position = new Vector3 (.4f, -.4f, -205.6f);

		PMgames = GameObject.Find ("PMgames").guiTexture;
		PMgames.transform.position = new Vector3 (.47f, -.4f, -205.6f);

		PSound = GameObject.Find ("PSound").guiTexture;
		PSound.transform.position = new Vector3 (.64f, -.4f, -205.6f);

		GuiTextureSizer(PHome,94,86);
		GuiTextureSizer(PBG,772,476);
		GuiTextureSizer(PResume,94,86);
		GuiTextureSizer(PRestart,254,72);
		GuiTextureSizer(PMgames,94,86);
		GuiTextureSizer(PSound,94,86);
		
		//******************************* LCpanel referencces*************************//
		LCParent = GameObject.Find ("LCParent").gameObject;

		LCNext = GameObject.Find ("LCNext").guiTexture;
		// Completion panel buttons start off screen, below it or past its right edge at x 1.2, and
		// LevelComplet slides each one to its final spot.
		LCNext.transform.position = new Vector3 (.43f, -.51f, -202.6f);

		LCFb = GameObject.Find ("LCFb").guiTexture;
		LCFb.transform.position = new Vector3 (-0.2f, .07f, -202.6f);
		
		LCFMsg = GameObject.Find ("LCFMsg").guiTexture;
		LCFMsg.transform.position = new Vector3 (-0.2f, .07f, -202.6f);

		LCWapp = GameObject.Find ("LCWapp").guiTexture;
		LCWapp.transform.position = new Vector3 (1.2f, -.07f, -202.6f);
		
		
		LCTwtr = GameObject.Find ("LCTwtr").guiTexture;
		LCTwtr.transform.position = new Vector3 (1.2f, -.07f, -202.6f);
		

		LCBG = GameObject.Find ("LCBG").guiTexture;
		LCBG.transform.position = new Vector3 (0, 0, -300.6f);

		LCHome = GameObject.Find ("LCHome").guiTexture;
		LCHome.transform.position = new Vector3 (-0.2f, 0.2f, -205.6f);

		LCStore = GameObject.Find ("LCStore").guiTexture;
		LCStore.transform.position = new Vector3 (-0.2f, 0.07f, -205.6f);

		LCLdb = GameObject.Find ("LCLdb").guiTexture;
		LCLdb.transform.position = new Vector3 (0.92f, 1.2f, -205.6f);

		LCmGames = GameObject.Find ("LCmGames").guiTexture;
		LCmGames.transform.position = new Vector3 (1.2f, .07f, -205.6f);
		LCAcheive = GameObject.Find ("LCAcheive").guiTexture;
		LCAcheive.transform.position = new Vector3 (0.85f, 1.2f, -205.6f);

		LCMoney=GameObject.Find("LCMoney").guiText;
		LCTotalSales=GameObject.Find("LCTotalSales").guiText;

		GuiTextureSizer(LCNext,196,48);
		GuiTextureSizer(LCBG,buildTexPageWidth,buildTexPageHeight);
		GuiTextureSizer(LCHome,94,86);
		GuiTextureSizer(LCStore,94,86);
		GuiTextureSizer(LCmGames,94,86);
		GuiTextureSizer(LCAcheive,94,86);
		GuiTextureSizer(LCLdb,94,86);
		GuiTextureSizer(LCFb,82,87);
		GuiTextureSizer(LCWapp,82,87);
		GuiTextureSizer(LCFMsg,82,87);
		GuiTextureSizer(LCTwtr,82,87);
		//********************************LFPanelRefrences*************************//

		LFParent = GameObject.Find ("LFParent").gameObject;


		LFRetry = GameObject.Find ("LFRetry").guiTexture;
		LFRetry.transform.position = new Vector3 (.4f, -.4f, -205.6f);

		LFBG = GameObject.Find ("LFBG").guiTexture;
		LFBG.transform.position = new Vector3 (0, 0, -203.6f);
		LFHome = GameObject.Find ("LFHome").guiTexture;
		LFHome.transform.position = new Vector3 (-0.4f, 0.18f, -205.6f);
		LFStore = GameObject.Find ("LFStore").guiTexture;
		LFStore.transform.position = new Vector3 (0.34f, -0.69f, -205.6f);
		LFmGames = GameObject.Find ("LFmGames").guiTexture;
		LFmGames.transform.position = new Vector3 (1.4f, 0.18f, -205.6f);
		LFAcheive = GameObject.Find ("LFAcheive").guiTexture;
		LFAcheive.transform.position = new Vector3 (0.64f, -0.67f, -205.6f);
		LFShare = GameObject.Find ("LFShare").guiTexture;
		LFShare.transform.position = new Vector3 (0.64f, -0.67f, -205.6f);
		LFMoney=GameObject.Find("LFMoney").guiText;
		LFTotalSales=GameObject.Find("LFTotalSales").guiText;

		GuiTextureSizer(LFRetry,160,48);
		GuiTextureSizer(LFBG,buildTexPageWidth,buildTexPageHeight);
		GuiTextureSizer(LFHome,94,86);
		GuiTextureSizer(LFStore,64,64);
		GuiTextureSizer(LFmGames,94,86);
		GuiTextureSizer(LFAcheive,64,64);
		GuiTextureSizer(LFShare,64,64);

		//***********************IngameBG*****************//
		TaskBG = GameObject.Find ("TaskBG").guiTexture;
		GuiTextureSizer(TaskBG,544,72);
		
		//****************pause*******************//
		PauseHUD = GameObject.Find ("PauseHUD").guiTexture;
		GuiTextureSizer(PauseHUD,72,76);
		PauseHUD.transform.position = new Vector2 (.93f, .87f);

		CoolBar = GameObject.Find ("CoolBar").guiTexture;
		CoolBarBg = GameObject.Find ("CoolBarBg").guiTexture;
		CoolBarFrame = GameObject.Find ("CoolBarFrame").guiTexture;
		// The bar, its background and its frame share a position. Their z values 2, 1 and 3 set
		// the draw order, so the frame overlays the bar and the bar overlays the background.
		CoolBar.transform.position = new Vector3 (.06f, 0.909f, 2);
		CoolBarBg.transform.position = new Vector3 (.06f, 0.910f, 1);
		CoolBarFrame.transform.position = new Vector3 (.01f, 0.876f, 3);
		// Time.timeScale carries over between scene loads, so it is restored here in case the
		// previous scene was left paused.
		Time.timeScale = 1;
		LevelCompleted = false;
		LevelFailed = false;
		ColdLevelText = GameObject.Find ("CooldLevel").guiText;
		SalesText = GameObject.Find ("SalesText").guiText;
		TaskText = GameObject.Find ("TaskText").guiText;
		AlertText=GameObject.Find("AlertText").guiText;

		SalesText.transform.position=new Vector3(.714f,0.954f,2);
		ColdLevelText.transform.position=new Vector3(.02f,0.88f,2);

		ColdLevel = 100;
		// First tick after 1 s, then one tick every CoolingFactor seconds for the selected cycle.
		InvokeRepeating ("HeatEffect", 1, CoolingFactor[PlayerPrefs.GetInt ("SelectedCycle")-1]);


		// Singular wording only when CurrentLevel is 1; every other level uses the plural.
		if (CurrentLevel==1)
			TaskText.text="Sell "+TargetSale+" Ice Cream";
		else
			TaskText.text="Sell "+TargetSale+" Ice Creams";


		Invoke ("HideTask", 5);

		  GuiTextureSizer(CoolBar,356,32);
		  GuiTextureSizer(CoolBarBg,356,32);
	      // Read only after the bar is sized, so the captured maximum matches the current screen
	      // rather than the editor inset.
	      ColdBarMaxWidth=CoolBar.pixelInset.width;
		  GuiTextureSizer(CoolBarFrame,416,86);
		
		  GuiTextureSizer(FreezNow,568,52);
		  GuiTextureSizer(CoolingDown,412.8f,89.6f);
		  // LFRetry was sized earlier in Start; this later call is the one that takes effect.
		  GuiTextureSizer(LFRetry,204.8f,67.2f);

		// GameObject.Find only returns active objects, so the panels are switched off only after
		// all of their children have been found.
		PParent.SetActive (false);
		LCParent.SetActive (false);
		LFParent.SetActive (false);

		// Font sizes scale with screen width. At 1280 px wide, 4 % gives 51.2, which rounds to 51.
		LCMoney.fontSize=Mathf.RoundToInt(Screen.width*0.04f);
		LCTotalSales.fontSize=Mathf.RoundToInt(Screen.width*0.04f);

		LFMoney.fontSize=Mathf.RoundToInt(Screen.width*0.04f);
		LFTotalSales.fontSize=Mathf.RoundToInt(Screen.width*0.04f);

		SalesText.fontSize=Mathf.RoundToInt(Screen.width*0.03f);
		ColdLevelText.fontSize=Mathf.RoundToInt(Screen.width*0.03f);
		TaskText.fontSize=Mathf.RoundToInt(Screen.width*0.03f);
		AlertText.fontSize=Mathf.RoundToInt(Screen.width*0.025f);

		// The help page and start button are looked up only on level 1. On later levels HelpBG is
		// left at its inspector value.
		if (CurrentLevel == 1) {
						HelpBG = GameObject.Find ("Help").guiTexture;
						StartBtn = GameObject.Find ("Start").guiTexture;

						GuiTextureSizer (HelpBG, buildTexPageWidth, buildTexPageHeight);
						GuiTextureSizer (StartBtn, 192, 80);
				}


	}
	
	// Update is called once per frame
	void Update ()
	{
		Debug.Log (Time.timeScale);

		Rect CoolBarlength = CoolBar.pixelInset;
		// Width scales linearly with ColdLevel. For example, a 534 px maximum at ColdLevel 50
		// gives 267 px.
		CoolBarlength.width = ColdBarMaxWidth*ColdLevel/100f;
		CoolBar.pixelInset = CoolBarlength;
		ColdLevelText.text = ColdLevel + "%";
		SalesText.text = SalesFinihed.ToString () + "/" + TargetSale.ToString ();
		// At exactly 50 neither condition holds, so the warning keeps whatever state it had on the
		// previous frame.
		if (ColdLevel < 50 && !CoolingDown.enabled)
						FreezNow.enabled = true;
		if (ColdLevel > 50 || CoolingDown.enabled)
						FreezNow.enabled = false;

		// Each button is tested in its own if, so a click inside overlapping rects can trigger
		// more than one action. The panel-active checks are what keep hidden buttons from
		// responding.
		if (Input.GetMouseButtonDown (0)) {
			// On level 1, any click hides the help page.
			if (CurrentLevel == 1)
			{
				HelpBG.enabled=false;
			}
						// The panel slides in over up to 0.9 s, and CallThePause freezes time only
						// after that delay. Stopping time any sooner would halt the scaled-time
						// tweens before the buttons arrived.
						if (PauseHUD.GetScreenRect ().Contains (Input.mousePosition) && PauseHUD.gameObject.activeInHierarchy && Time.timeScale > 0 && !LevelCompleted && !LevelFailed) {
								PauseHUD.color = clickColor;
								inGameHUD.SetActive (false);
								PParent.SetActive (true);
								iTween.MoveTo (PBG.gameObject, iTween.Hash ("x", .2, "y", .2, "time", 0.01f, "easetype", iTween.EaseType.spring));
								iTween.MoveTo (PResume.gameObject, iTween.Hash ("x", .74, "y", .68, "time", 0.01f, "easetype", iTween.EaseType.spring));
								iTween.MoveTo (PHome.gameObject, iTween.Hash ("x", .3, "y", .26, "time", 0.3f, "easetype", iTween.EaseType.spring));
								iTween.MoveTo (PRestart.gameObject, iTween.Hash ("x", .4, "y", .47, "time", 0.5f, "easetype", iTween.EaseType.spring));
								iTween.MoveTo (PSound.gameObject, iTween.Hash ("x", .64, "y", .26, "time", 0.7f, "easetype", iTween.EaseType.spring));
								iTween.MoveTo (PMgames.gameObject, iTween.Hash ("x", .47, "y", .26, "time", .9f, "easetype", iTween.EaseType.spring));
								Invoke ("CallThePause", .9f);
				
						}
						// Reloads the current scene after restoring normal time, so the new scene
						// does not start frozen.
						if(PRestart.GetScreenRect().Contains(Input.mousePosition)){
								PRestart.color = clickColor;
								Time.timeScale = 1;
								Application.LoadLevel (Application.loadedLevelName);
						}
						// Resume cancels a pause still waiting on its slide, restores time and sends
						// the pause buttons back below the screen, ready to slide in again on the next pause.
						if (PResume.GetScreenRect ().Contains (Input.mousePosition) && PParent.activeInHierarchy) {
								CancelInvoke ("CallThePause");
								Time.timeScale = 1;
								inGameHUD.SetActive (true);
								iTween.MoveTo (PHome.gameObject, iTween.Hash ("x", .43, "y", -.4, "time", 0.1f, "easetype", iTween.EaseType.spring));
								iTween.MoveTo (PRestart.gameObject, iTween.Hash ("x", .43, "y", -.4, "time", 0.1f, "easetype", iTween.EaseType.spring));
								iTween.MoveTo (PSound.gameObject, iTween.Hash ("x", .43, "y", -.4, "time", 0.1f, "easetype", iTween.EaseType.spring));
								iTween.MoveTo (PMgames.gameObject, iTween.Hash ("x", .43, "y", -.4, "time", 0.1f, "easetype", iTween.EaseType.spring));	
								iTween.MoveTo (PBG.gameObject, iTween.Hash ("x", .24, "y", -1.4, "time", 0.01f, "easetype", iTween.EaseType.spring));
								iTween.MoveTo (PResume.gameObject, iTween.Hash ("x", .74, "y", -1.4, "time", 0.01f, "easetype", iTween.EaseType.spring));
							
							
				
						}
						if (PHome.GetScreenRect ().Contains (Input.mousePosition) && PParent.activeInHierarchy) {
								PHome.color = clickColor;
								Time.timeScale = 1f;
								Application.LoadLevel ("Menu");
						}
						if (LFHome.GetScreenRect ().Contains (Input.mousePosition) && LFParent.activeInHierarchy) {
								LFHome.color = clickColor;
								Time.timeScale = 1f;
								Application.LoadLevel ("Menu");
						}
						if (LCHome.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
								LCHome.color = clickColor;
								Time.timeScale = 1f;
								Application.LoadLevel ("Menu");
						}
						if (PSettings.GetScreenRect ().Contains (Input.mousePosition) && PParent.activeInHierarchy) {
								PSettings.color = clickColor;
								Application.LoadLevel ("Settings");
						}
						if (LCStore.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
								LCStore.color = clickColor;
								Time.timeScale = 1f;
								Application.LoadLevel ("Store");
				
						}
						if (PMgames.GetScreenRect ().Contains (Input.mousePosition)) {
								PMgames.color = clickColor;
								gameConfigs.moreGames ();
				
						}
			
						if (LFRetry.GetScreenRect ().Contains (Input.mousePosition) && LFParent.activeInHierarchy) {
								LFRetry.color = clickColor;
								Debug.Log ("Retry");
								Application.LoadLevel (Application.loadedLevelName);
						}
						if (LFmGames.GetScreenRect ().Contains (Input.mousePosition) && LFParent.activeInHierarchy) {
								LFmGames.color = clickColor;
								gameConfigs.moreGames ();
				
						}
						if (LFShare.GetScreenRect ().Contains (Input.mousePosition) && LFParent.activeInHierarchy) {
								LFShare.color = clickColor;
								GameConfigs2015.shareNew ();
				
						}
						if(LFAcheive.GetScreenRect().Contains(Input.mousePosition)&&LFParent.activeInHierarchy)
						{
								LFAcheive.color = clickColor;
								print ("ach");

								// The first click only starts sign-in; once signed in, a later
								// click opens the achievements list.
								if (!PlayGameServices.isSignedIn ()) {
									PlayGameServices.authenticate ();
								}else{
									PlayGameServices.showAchievements ();
								}

								
						}
						if (LCNext.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
								LCNext.color = clickColor;
								Time.timeScale = 1;
								Application.LoadLevel ("VehicleSel");
						}
						if (LCHome.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
								LCHome.color = clickColor;
								Time.timeScale = 1f;
								Application.LoadLevel ("Menu");
						}
						if (LCmGames.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
								LCmGames.color = clickColor;
								gameConfigs.moreGames ();
				
						}
						if (LCFb.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
								LCFb.color = clickColor;
						
								GameConfigs2015.shareNew ();

						}
						if (LCFMsg.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
								LCFMsg.color = clickColor;
								gameConfigs.mee.shareFBMessenger("I am Playing this game http://share.example/game/fm/");
				
						}
			if (LCWapp.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
				LCWapp.color = clickColor;
				gameConfigs.mee.shareWhatsapp("I am Playing this game http://share.example/game/wa/");
				
			}
			if (LCTwtr.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
				LCTwtr.color = clickColor;
				gameConfigs.mee.shareTwitter("I am Playing this game http://share.example/game/tw/");
			}
						if (LCLdb.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
								LCLdb.color = clickColor;
								print ("leader");
								if (!PlayGameServices.isSignedIn ()) {
									PlayGameServices.authenticate ();
								}else{
									PlayGameServices.showLeaderboard(GSConfig.LB_1);
								}
						}
						if (LCAcheive.GetScreenRect ().Contains (Input.mousePosition) && LCParent.activeInHierarchy) {
								LCAcheive.color = clickColor;
								
								print ("ach");
								if (!PlayGameServices.isSignedIn ()) {
									PlayGameServices.authenticate ();
								}else{
									PlayGameServices.showAchievements ();
								}
						}
	
				}

		// The LevelCompleted check makes this block run on the first frame sales reach the target
		// and never again in this scene.
		if (SalesFinihed >= TargetSale && !LevelCompleted) {
				
						LCTotalSales.text = "Total Sale  : " + SalesFinihed;
						LCMoney.text = "Money Earned  : " + PlayerPrefs.GetInt ("TodaySale");
						// Adds this level's earnings to the persistent total; LevelFail adds the
						// same way.
						PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + PlayerPrefs.GetInt ("TodaySale"));
						LevelCompleted = true;
						// Asks other components on this object to hide their controls. SendMessage
						// logs an error if no component has a HideControlls method.
						gameObject.SendMessage ("HideControlls");
						// Stops the rigidbody on this same object so it does not keep rolling
						// behind the completion screen.
						rigidbody.velocity = new Vector3 (0, 0, 0);
						// The completion panel appears 2 s later. LevelCompleted is already set,
						// so Update does not queue it a second time.
						Invoke ("LevelComplet", 2);
						// The unlock count rises only when this is the highest level unlocked so
						// far, so replaying an earlier level does not unlock another, and never
						// past the last level, 15.
						if (CurrentLevel >= PlayerPrefs.GetInt ("TotalUnlockedlevels") && PlayerPrefs.GetInt ("TotalUnlockedlevels") < 15) {
								PlayerPrefs.SetInt ("TotalUnlockedlevels", PlayerPrefs.GetInt ("TotalUnlockedlevels") + 1);
						}
				}
	}
	
	/// <summary>
	/// Pulses the alpha of whichever alert textures are enabled. FixedUpdate does not run while
	/// timeScale is 0, so the pulse freezes during a pause. When more than one element is enabled,
	/// each moves the shared alpha in the same step, so it changes faster.
	/// </summary>
	void FixedUpdate ()
	{
		if (AlertText.enabled) {
			
			Color color = AlertText.color;
			color.a = alpha;
			AlertText.color=color;
			// At 0.5 alpha per second, one sweep between the 0.8 and 0.5 bounds takes about 0.6 s.
			if (!increment)
				alpha-=0.5f*Time.deltaTime;
			else
				alpha+=0.5f*Time.deltaTime;
			
			if(alpha>.8)
				increment=false;
			if(alpha<.5)
				increment=true;
			
		}
		if (FreezNow.enabled) {

				
				Color color = FreezNow.color;
				color.a = alpha;
				FreezNow.color = color;
				if (!increment)
						alpha -= 0.5f * Time.deltaTime;
				else
						alpha += 0.5f * Time.deltaTime;
				
				// FreezNow and CoolingDown pulse over a wider range, between 0.3 and 1.
				if (alpha > 1)
						increment = false;
				if (alpha < .3)
						increment = true;
				
		}
		if (CoolingDown.enabled) {
				
				Color color = CoolingDown.color;
				color.a=alpha;
				CoolingDown.color=color;
				if (!increment)
						alpha -= 0.5f * Time.deltaTime;
				else
						alpha += 0.5f * Time.deltaTime;
				
				if (alpha > 1)
						increment = false;
				if (alpha < .3)
						increment = true;
						
				
		}
		
	}

	/// <summary>
	/// Invoked 0.9 s after a pause click; a Resume click cancels it first if it is still pending.
	/// </summary>
	void CallThePause ()
	{
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Called repeatedly from the InvokeRepeating set up in Start. It stops at 0, so ColdLevel
	/// never goes negative.
	/// </summary>
	void HeatEffect ()

	{	if (ColdLevel > 0)
					ColdLevel--;

	}
	
	
	/// <summary>
	/// Runs 5 s after Start to clear the task banner and its background.
	/// </summary>
	void HideTask ()
	{
				TaskText.enabled =false;
				TaskBG.enabled=false;
	}
	
	/// <summary>
	/// Scales a size given for the 1280x800 reference page to the current screen, with the inset's
	/// origin at the texture's position. For example, a 94x86 button on a 1920x1200 screen becomes
	/// 141x129 px.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset = new Rect (
			0,
			0,
			Screen.width * (textureWidth / buildTexPageWidth),
			Screen.height * (textureHeight / buildTexPageHeight));
	}
	/// <summary>
	/// Invoked 2 s after sales reach the target. It shows the completion panel, swaps the
	/// background music, slides the panel buttons in, submits TodaySale as the score and hides the
	/// in-game HUD.
	/// </summary>
	void LevelComplet ()
	{
		gameObject.SendMessage ("HideControlls");
		LCParent.SetActive (true);
		// A y of 1.22 is above the top of the viewport, which takes the pause button off screen.
		PauseHUD.transform.position = new Vector2 (.93f, 1.22f);
		AudioSource.PlayClipAtPoint (LCAudio, GameObject.FindWithTag ("MainCamera").transform.position);
		BgSource.clip = Resources.Load ("LEVEL UP1_LOOP")as AudioClip;
		BgSource.Play ();
		// Runs the completion page actions 0.85 s later, after the panel has started sliding in.
		Invoke ("ShowLCAd", .85f);
		iTween.MoveTo (LCNext.gameObject, iTween.Hash ("x", .43, "y", .29, "time", 0.8f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (LCHome.gameObject, iTween.Hash ("x", .03, "y", .84, "time", 1f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (LCStore.gameObject, iTween.Hash ("x", .1, "y", .07, "time", 0.8f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (LCmGames.gameObject, iTween.Hash ("x", .83, "y", .07, "time", 1f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (LCFb.gameObject, iTween.Hash ("x", .246,"y", 0.07, "time", 0.8f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (LCFMsg.gameObject, iTween.Hash ("x", .392,"y", 0.07, "time", 0.8f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (LCWapp.gameObject, iTween.Hash ("x", .684,"y", 0.07, "time", 0.8f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (LCTwtr.gameObject, iTween.Hash ("x", .538,"y", 0.07, "time", 0.8f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (LCAcheive.gameObject, iTween.Hash ("x", .84, "y", .84, "time", 1f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (LCLdb.gameObject, iTween.Hash ("x", .92, "y", .84, "time", 1f, "easetype", iTween.EaseType.spring));
		PlayGameServices.submitScore (GSConfig.LB_1, PlayerPrefs.GetInt ("TodaySale"));
		GSConfig.checkAchievments ();
		inGameHUD.SetActive (false);
		// Keeps time running so the button tweens can finish.
		Time.timeScale = 1;

	}
	/// <summary>
	/// Invoke targets that pass page constants to gameConfigs.mee.runActions after a short delay.
	/// </summary>
	void ShowLCAd ()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page);
	}
	void ShowLFAd ()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page);
	}
	/// <summary>
	/// Shows the fail panel at most once, and never after the level has been completed.
	/// </summary>
	void LevelFail ()
	{
		if (!LevelCompleted && !LevelFailed) {
			AudioSource.PlayClipAtPoint (LCAudio, GameObject.FindWithTag ("MainCamera").transform.position);
			gameObject.SendMessage ("HideControlls");
			inGameHUD.SetActive (false);
			LFTotalSales.text = "Total Sale  : " + SalesFinihed;
			LFMoney.text = "Money Earned  : " + PlayerPrefs.GetInt ("TodaySale");
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + PlayerPrefs.GetInt ("TodaySale"));
			// The fail clip is set not to loop, so it plays once; it goes through the same
			// BgSource that LevelComplet uses.
			BgSource.clip = Resources.Load ("FAIL _NOLOOP")as AudioClip;
			BgSource.Play ();
			BgSource.loop = false;
			LevelFailed = true;
			LFParent.SetActive (true);
			Invoke ("ShowLFAd", .85f);
			iTween.MoveTo (LFRetry.gameObject, iTween.Hash ("x", .42, "y", .25, "z", 1f, "time", 0.8f, "easetype", iTween.EaseType.spring));
			iTween.MoveTo (LFHome.gameObject, iTween.Hash ("x", .28, "y", .1, "z", 1f, "time", 0.8f, "easetype", iTween.EaseType.spring));
			iTween.MoveTo (LFmGames.gameObject, iTween.Hash ("x", .65, "y", .1, "z", 1f, "time", 0.8f, "easetype", iTween.EaseType.spring));
			
		}
	}
	
	
	/// <summary>
	/// Takes everything after the first five characters of the scene name as the level number; a
	/// scene named "Level12" would give 12. It throws if the name is shorter than five characters
	/// or if the rest is not a whole number.
	/// </summary>
	void AssignCurrentLevel ()
	{
		string strCurrentLevel = Application.loadedLevelName;
		string strRemoveText = strCurrentLevel.Substring (5);
		CurrentLevel = int.Parse (strRemoveText);
		// Stores the level under the "Level" key for code in other scenes to read.
		PlayerPrefs.SetInt ("Level", CurrentLevel);
		Debug.Log ("Cur Level Is _" +CurrentLevel);
	}
}
