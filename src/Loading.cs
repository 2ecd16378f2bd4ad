/*
 * Drives a loading screen: a four-frame loader image swaps every 0.4 s while its alpha pulses, and
 * Start at once loads the scene named by the static LevelToGo, which the menu and level select set
 * before opening this scene.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

    public GUITexture BG;
    public static string LevelToGo = string.Empty;
    public GUITexture Loader;
    
    public Texture[] LoaderImg;
    int LoaderIndex;

    int TextIndex;

    public Color LoaderColor;
    public float alpha;

    public bool increment;
    
    static public bool intoGame;
    public GUIText TaskText;
    public GUIText taskTitle;
    private string TaskRef;
    string TypeText;
    float TimeGap;
    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;
	// Use this for initialization
	void Start () {
        alpha = 0.5f;
        LoaderIndex = 1;
        InvokeRepeating("UpdateLoader",0,0.4f);
        // Passing the reference size itself makes the background fill the whole screen.
        GuiTextureSizer(BG,buildTexPageWidth,buildTexPageHeight);
        GuiTextureSizer(Loader,248f,24f);
        TimeGap = 0f;
        TextIndex = 0;
        Debug.Log(LevelToGo);
        intoGame = true;
        Application.LoadLevel(LevelToGo);
	}
	
	// Update is called once per frame
	void Update () {
        // Alpha starts at 0.5 and falls by 0.5 per second to below 0.2, then rises to above 0.8,
        // so one half-swing takes about 1.2 s.
        LoaderColor.a = alpha;
        Loader.color = LoaderColor;
        if (increment == false)
        {
            alpha -= 0.5f*Time.deltaTime;
        }
        else
        {
            alpha += 0.5f*Time.deltaTime;
        }
        if (alpha > 0.8)
        {
            increment = false;
        }
        if (alpha < 0.2)
        {
            increment = true;
        }
	}
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect((0), (0), (Screen.width * (textureWidth / buildTexPageWidth)), (Screen.height * (textureHeight / buildTexPageHeight)));
    }
    void UpdateLoader()
    {
        LoaderIndex++;
        // Cycles LoaderIndex through 1 to 4, so LoaderImg needs at least four textures; the first
        // call, at time zero, already shows LoaderImg[1].
        if (LoaderIndex > 4)
        {
            LoaderIndex = 1;
        }
        Loader.texture = LoaderImg[LoaderIndex-1];
    }
    void GoToLevel(){
        intoGame = false;
        Application.LoadLevel(LevelToGo);
    }
}
