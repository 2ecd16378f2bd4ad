/*
 * Runs the settings screen: Start sizes the background and four buttons from a 1280x800 layout and
 * tweens the Home, Sound and Share buttons in. Update pulses mGames' scale while it is enabled and
 * active, and on mouse press sends Home to the "Menu" scene, mGames to gameConfigs.moreGames and
 * Share to GameConfigs2015.shareNew.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
    
    public GUITexture BG;
    public GUITexture Home;
    public GUITexture Share;
    public GUITexture mGames;
    public GUITexture Sound;
    /// <summary>
    /// Direction and current value of the mGames scale pulse; alpha starts at 0 and falls first, so
    /// the first frame flips the direction to rising.
    /// </summary>
    bool increment;
    float alpha;
    Color defaultColor = new Color(0.5f,0.5f,0.5f,0.5f);
    Color clickColor = new Color(0.4f, 0.4f, 0.4f, 0.5f);
    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;
	// Use this for initialization
    
	void Start () {

        GuiTextureSizer(BG, 962f, 578f);
        GuiTextureSizer(Home, 95f, 86f);
        GuiTextureSizer(Share, 95f, 86f);
        GuiTextureSizer(mGames, 95f, 86f);
        GuiTextureSizer(Sound, 95f, 86f);
        SettingTween();
	}
	
	// Update is called once per frame
	void Update () {
        if(mGames.enabled && mGames.gameObject.activeInHierarchy == true){
        // alpha swings between 0 and 0.005 at 0.005 per second, so each rise or fall lasts about
        // one second.
        mGames.transform.localScale = new Vector3(alpha,alpha,1);
        if (increment == false)
        {
            alpha -= 0.005f*Time.deltaTime;
        }
        else
        {
            alpha += 0.005f*Time.deltaTime;
        }
        if (alpha > 0.005)
        {
            increment = false;
        }
        if (alpha < 0)
        {
            increment = true;
        }
        }
	    if(Input.GetMouseButtonDown(0))
        {
            if (Home.GetScreenRect().Contains(Input.mousePosition))
            {
                Home.color = clickColor;
                Application.LoadLevel("Menu");
            }
            if (mGames.GetScreenRect().Contains(Input.mousePosition))
            {
                mGames.color = clickColor;
                gameConfigs.moreGames();
            }
            if (Share.GetScreenRect().Contains(Input.mousePosition))
            {
                Share.color = clickColor;
                GameConfigs2015.shareNew();
            }
        }
	}
    void SettingTween()
    {
        iTween.ScaleTo(Home.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.7, "easetype", iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Sound.gameObject,iTween.Hash("x",0,"y",0,"time",1,"easetype",iTween.EaseType.easeInBounce));
        iTween.ScaleTo(Share.gameObject,iTween.Hash("x",0,"y",0,"time",1.3,"easetype",iTween.EaseType.easeInBounce)); 
    }
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Same per-axis scaling as the other scenes: 95x86 on a 1280x800 screen stays 95 by 86
        // pixels.
        guitextureName.pixelInset = new Rect((0), (0), (Screen.width * (textureWidth / buildTexPageWidth)), (Screen.height * (textureHeight / buildTexPageHeight)));
    }
}
