/*
 * Shows a grid of level buttons with lock overlays, opening as many levels as the saved
 * "TotalUnlockedlevels" count allows and sending taps on locked ones to the store. Start scales
 * every texture from a 1280x800 layout to the current screen, hides the locks of open levels, then
 * starts the intro tweens. Update reacts on mouse release: an open level writes its scene name
 * into Loading.LevelToGo and its number into ClickedLevel and PlayerPrefs, then the "Loading"
 * scene is loaded. Level and LevelLock must each hold at least 15 entries, since the tween and
 * store loops index up to 14.
 */
using UnityEngine;
public class LevelSelection : MonoBehaviour
{
    public GUITexture[] Level;
    public GUITexture[] LevelLock;
    public GUITexture BG;
    /// <summary>
    /// Number of the last chosen level, counted from 1; static, so it keeps its value across the
    /// switch to the "Loading" scene.
    /// </summary>
    public static int ClickedLevel;
    Color defaultColor = new Color(0.5f,0.5f,0.5f,0.5f);
    Color clickColor = new Color(0.4f,0.4f,0.4f,0.5f);
    public GUITexture HomeBtn;
    
    /// <summary>
    /// Reference screen size that the pixel sizes passed to GuiTextureSizer are measured against.
    /// </summary>
    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;

    void Start ()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the count becomes 1
        // and level 1 is playable.
        if(PlayerPrefs.GetInt("TotalUnlockedlevels") == 0){
            PlayerPrefs.SetInt("TotalUnlockedlevels",1);
        }
        GuiTextureSizer(BG,962f,578f);
        GuiTextureSizer(HomeBtn,95f,86f);
        for(int i=0;i<Level.Length;i++)
        GuiTextureSizer(Level[i],85f,85f);

        for(int i=0;i<LevelLock.Length;i++)
        GuiTextureSizer(LevelLock[i],85f,85f);

        // Lock index i covers level i+1, so with a count of 3 the locks at 0, 1 and 2 are hidden
        // and levels 1 to 3 show open.
        for(int i=0;i<PlayerPrefs.GetInt("TotalUnlockedlevels");i++)
        LevelLock[i].enabled = false;

        LevelSelTween();
        // Calls ShowAd by name 0.85 s after Start.
        Invoke("ShowAd",0.85f);
    }
    void ShowAd(){
        if(gameConfigs.mee)
        {
        }
    }
    
    void Update () {
        
        if(Input.GetMouseButtonUp(0))
        {
            // Taps are ignored while the static WebViewTest.ismoreGamesShowing flag is set.
            if(!WebViewTest.ismoreGamesShowing)
            {
                for(int i=0;i<PlayerPrefs.GetInt("TotalUnlockedlevels");i++)
                {
                    // Example: tapping the third button (i = 2) sets LevelToGo to "Level3" and
                    // ClickedLevel and the "Level" pref to 3; the lines after LoadLevel still run
                    // in this call.
                    if(Level[i].GetScreenRect().Contains(Input.mousePosition))
                    {
                        Level[i].color = clickColor;     
                        Loading.LevelToGo = "Level" + (i+1);
                        Application.LoadLevel("Loading");
                        ClickedLevel = i+1;
                        PlayerPrefs.SetInt("Level",ClickedLevel );
                    }
                }
                // Buttons from the open-level count up to index 14 are locked; a tap on any of
                // them opens the "Store" scene instead.
                for(int i=PlayerPrefs.GetInt("TotalUnlockedlevels");i<15;i++)
                {
                    if(Level[i].GetScreenRect().Contains(Input.mousePosition))
                    {
                        Application.LoadLevel("Store");
                        print("store");
                    }
                }
                if(HomeBtn.GetScreenRect().Contains(Input.mousePosition))
                {
                    HomeBtn.color = clickColor;
                    Application.LoadLevel("menu");
                }
            }
        }
    }
    void LevelSelTween(){
        // Springs the background to position (0.127, 0.13) over one second.
        iTween.MoveTo(BG.gameObject,iTween.Hash("x",0.127,"y",0.13,"time",1,"easetype",iTween.EaseType.spring));
        
        // Each level button's scale tweens to zero, with durations rising by 0.1 s per index from
        // 0.7 s to 2.1 s, so the buttons settle one after another.
        iTween.ScaleTo(Level[0].gameObject,iTween.Hash("x",0,"y",0,"time",0.7,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[1].gameObject,iTween.Hash("x",0,"y",0,"time",0.8,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[2].gameObject,iTween.Hash("x",0,"y",0,"time",0.9,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[3].gameObject,iTween.Hash("x",0,"y",0,"time",1,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[4].gameObject,iTween.Hash("x",0,"y",0,"time",1.1,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[5].gameObject,iTween.Hash("x",0,"y",0,"time",1.2,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[6].gameObject,iTween.Hash("x",0,"y",0,"time",1.3,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[7].gameObject,iTween.Hash("x",0,"y",0,"time",1.4,"easetype",iTween.EaseType.easeInBounce));  
        iTween.ScaleTo(Level[8].gameObject,iTween.Hash("x",0,"y",0,"time",1.5,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[9].gameObject,iTween.Hash("x",0,"y",0,"time",1.6,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[10].gameObject,iTween.Hash("x",0,"y",0,"time",1.7,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[11].gameObject,iTween.Hash("x",0,"y",0,"time",1.8,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[12].gameObject,iTween.Hash("x",0,"y",0,"time",1.9,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[13].gameObject,iTween.Hash("x",0,"y",0,"time",2,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Level[14].gameObject,iTween.Hash("x",0,"y",0,"time",2.1,"easetype",iTween.EaseType.easeInBounce));
        

        // Lock overlays use the same staggered timings as their level buttons, so each lock moves
        // together with its button.
        iTween.ScaleTo(LevelLock[0].gameObject,iTween.Hash("x",0,"y",0,"time",0.7,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[1].gameObject,iTween.Hash("x",0,"y",0,"time",0.8,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[2].gameObject,iTween.Hash("x",0,"y",0,"time",0.9,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[3].gameObject,iTween.Hash("x",0,"y",0,"time",1,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[4].gameObject,iTween.Hash("x",0,"y",0,"time",1.1,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[5].gameObject,iTween.Hash("x",0,"y",0,"time",1.2,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[6].gameObject,iTween.Hash("x",0,"y",0,"time",1.3,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[7].gameObject,iTween.Hash("x",0,"y",0,"time",1.4,"easetype",iTween.EaseType.easeInBounce));        
        iTween.ScaleTo(LevelLock[8].gameObject,iTween.Hash("x",0,"y",0,"time",1.5,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[9].gameObject,iTween.Hash("x",0,"y",0,"time",1.6,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[10].gameObject,iTween.Hash("x",0,"y",0,"time",1.7,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[11].gameObject,iTween.Hash("x",0,"y",0,"time",1.8,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[12].gameObject,iTween.Hash("x",0,"y",0,"time",1.9,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[13].gameObject,iTween.Hash("x",0,"y",0,"time",2,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(LevelLock[14].gameObject,iTween.Hash("x",0,"y",0,"time",2.1,"easetype",iTween.EaseType.easeInBounce));

        // The Home button settles last, alongside the fifteenth level, with a spring ease.
        iTween.ScaleTo(HomeBtn.gameObject,iTween.Hash("x",0,"y",0,"time",2.1,"easetype",iTween.EaseType.spring));
    }
    void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight){
        // The inset starts at (0,0) and its size is the reference size scaled per axis; e.g. 85x85
        // on a 1920x1200 screen gives 1920*85/1280 = 127.5 by 1200*85/800 = 127.5 pixels.
        guitextureName.pixelInset = new Rect((0),(0),(Screen.width * ( textureWidth / buildTexPageWidth)),(Screen.height * (textureHeight/buildTexPageHeight)));
    }
}
