/*
 * Runs the main menu: Start resets time speed, runs the gameConfigs.mee actions for the menu page
 * when that object is present, sizes every button from a 1280x800 layout and tweens the buttons
 * in. Update tests each button against the pointer on mouse press; Play goes through the "Loading"
 * scene with LevelToGo set to "VehicleSel", Settings and Store load their scenes directly, and the
 * achievement and leaderboard buttons go through PlayGameServices.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public GUITexture PlayButton;
    public GUITexture mGames;
    public GUITexture Settings;
    public GUITexture Store;
    public GUITexture Achieves;
    public GUITexture LBoard;
    public GUITexture Title;
    Color defaultColor = new Color(0.5f,0.5f,0.5f,0.5f);
    Color clickColor = new Color(0.4f,0.4f,0.4f,0.5f);
    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;
	// Use this for initialization
	void Start () {
        // Time.timeScale is restored to 1 here, so a scale changed in an earlier scene does not
        // carry into the menu.
        Time.timeScale = 1;
        if(gameConfigs.mee)
        gameConfigs.mee.runActions(gameConfigs.MENU_page);
        GuiTextureSizer(PlayButton, 214f, 65f);
        GuiTextureSizer(mGames, 214f, 65f);
        GuiTextureSizer(Settings, 214f, 65f);
        GuiTextureSizer(Store, 214f, 65f);
        GuiTextureSizer(Achieves, 95f, 86f);
        GuiTextureSizer(LBoard, 95f, 86f);
        GuiTextureSizer(Title, 727f, 206f);
        MenuBtnTween();
	}
	
	// Update is called once per frame
	void Update () {
	    // Uses mouse press, not release; each button is tested in its own if, so a press inside
	    // overlapping rects would fire each of them.
	    if(Input.GetMouseButtonDown(0))
        {
            
            if(PlayButton.GetScreenRect().Contains(Input.mousePosition))
            {
                PlayButton.color = clickColor;
                // Loads the "Button" clip from Resources and plays it at the main camera's
                // position; the camera must carry the MainCamera tag.
                AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
                               
                // Loading reads this static in its Start, so it has to be set before the scene
                // switch.
                Loading.LevelToGo ="VehicleSel";
                Application.LoadLevel("Loading");
                
            }
            if(Settings.GetScreenRect().Contains(Input.mousePosition))
            {
                Settings.color = clickColor;
                AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
                Application.LoadLevel("Settings");
            }
            if (Store.GetScreenRect().Contains(Input.mousePosition))
            {
                Store.color = clickColor;
                AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
                Application.LoadLevel("Store");
            }
            if (mGames.GetScreenRect().Contains(Input.mousePosition))
            {
                mGames.color = clickColor;
                gameConfigs.moreGames();
            }
            if (Achieves.GetScreenRect().Contains(Input.mousePosition))
            {
                Achieves.color = clickColor;
                
                print("ach");
                // When not signed in, the tap only starts authentication; a later tap shows the
                // achievements.
                if (!PlayGameServices.isSignedIn())
                {
                    PlayGameServices.authenticate();
                }
                else
                {
                    PlayGameServices.showAchievements();
                }
            }
            if (LBoard.GetScreenRect().Contains(Input.mousePosition))
            {
                LBoard.color = clickColor;
                print("leader");
                
                if (!PlayGameServices.isSignedIn())
                {
                    PlayGameServices.authenticate();
                }
                else
                {
                    // Shows the leaderboard identified by GSConfig.LB_1.
                    PlayGameServices.showLeaderboard(GSConfig.LB_1);
                }
            }
        }
	}
    void MenuBtnTween(){

        // Scales tween to zero with staggered durations between 0.4 s and 1.3 s, Play first; Title
        // is sized but left out of the tweens.
        iTween.ScaleTo(PlayButton.gameObject,iTween.Hash("x",0,"y",0,"time",0.4,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Settings.gameObject,iTween.Hash("x",0,"y",0,"time",0.7,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Store.gameObject,iTween.Hash("x",0,"y",0,"time",1.3,"easetype",iTween.EaseType.easeInBounce)); 
        iTween.ScaleTo(mGames.gameObject,iTween.Hash("x",0,"y",0,"time",1,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Achieves.gameObject,iTween.Hash("x",0,"y",0,"time",1,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LBoard.gameObject,iTween.Hash("x",0,"y",0,"time",1.3,"easetype",iTween.EaseType.easeInBounce));

    }

    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Width and height scale per axis from the 1280x800 reference; e.g. 214x65 on 1920x1080
        // gives 321 by 87.75 pixels.
        guitextureName.pixelInset = new Rect((0), (0), (Screen.width * (textureWidth / buildTexPageWidth)), (Screen.height * (textureHeight / buildTexPageHeight)));
    }
}
