// Stands in for the ad and share kit (gameConfigs, GameConfigs2015, WebViewTest), which can't be had
// here. Ads, more games and sharing are not rebuilt: each call logs what it would show or share, and
// no page stays open over the game.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public const string MENU_page = "menu", INGAME_page = "in-game", LEVELCOMPLETE_page = "level complete", LEVELFAIL_page = "level fail";
    // The PlayerPrefs key that the store sets to "true" once ads are bought off.
    public const string NoAdsDone = "NoAdsDone";

    void Awake()
    {
        mee = this;
        DontDestroyOnLoad(gameObject);
    }

    public void runActions(string page)
    {
        if (PlayerPrefs.GetString(NoAdsDone) != "true")
            Debug.Log("Ad: the " + page + " page");
    }

    public static void moreGames()
    {
        Debug.Log("More games page");
    }

    public void shareFBMessenger(string text)
    {
        Debug.Log("Share to Messenger: " + text);
    }

    public void shareWhatsapp(string text)
    {
        Debug.Log("Share to WhatsApp: " + text);
    }

    public void shareTwitter(string text)
    {
        Debug.Log("Share to Twitter: " + text);
    }
}

public static class GameConfigs2015
{
    public static void shareNew()
    {
        Debug.Log("Share sheet");
    }
}

public static class WebViewTest
{
    public static bool ismoreGamesShowing = false;
}
