/*
 * Runs an in-app store screen on Google Play billing through the Prime31 plugin. Start initializes
 * billing, queries six product ids and subscribes to the billing manager's events. Update passes
 * each left click or touch to StoreBtnClick, which matches it against six GUITexture buttons and
 * starts at most one purchase, then blocks further purchases until a success or failure callback
 * clears onTimeclick. Purchases reported as bought or owned are written to PlayerPrefs (no-ads
 * flag, TotalMoney, TotalUnlockedlevels, CycleStatus), and checkLocks hides the buttons for items
 * already owned.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using System;

public class JStore : MonoBehaviour
{

    GUITexture Store_Text;
    GUITexture noads;
    GUITexture unlockguns;
    GUITexture unlockgunslevels;
    GUITexture Exit_BT;
    /// <summary>
    /// Each button maps to one product id: btn1 is no ads, btn2 to btn4 are the 5000, 10000 and
    /// 20000 cash packs, btn5 is all vehicles and btn6 is all levels.
    /// </summary>
    public GUITexture btn1;
    public GUITexture btn2;
    public GUITexture btn3;
    public GUITexture btn4;
    public GUITexture btn5;
    public GUITexture btn6;
    /// <summary>
    /// True while a purchase started here is waiting for its result; StoreBtnClick ignores every
    /// button while it is set.
    /// </summary>
    bool onTimeclick;
    bool mgamesclicked;
    public GameObject storeObj;

    void Start()
    {
        // Hides owned-item buttons from saved PlayerPrefs before any billing result arrives.
        checkLocks();

        var key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
        GoogleIAB.init(key);
        // Results come back through the inventory handlers subscribed just below.
        GoogleIAB.queryInventory(new string[] { "com.daldalor.beachicecreamdelivery2.noads", "com.daldalor.beachicecreamdelivery2.cash5k", "com.daldalor.beachicecreamdelivery2.cash10k", "com.daldalor.beachicecreamdelivery2.cash20k", "com.daldalor.beachicecreamdelivery2.unlockalllevels", "com.daldalor.beachicecreamdelivery2.unlockallvehicles" });

        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        onTimeclick = false;
    }

    /// <summary>
    /// Only btn1 and btn6 are checked here; btn5 is hidden only when a vehicles purchase is
    /// handled.
    /// </summary>
    void checkLocks()
    {
        if (PlayerPrefs.GetString(gameConfigs.NoAdsDone) == "true")
        {
            btn1.gameObject.SetActive(false);
        }

        // 15 is the value the unlock-all-levels grant writes, so a granted unlock always hides
        // btn6. A player who reaches 15 through play also loses the button.
        if (PlayerPrefs.GetInt("TotalUnlockedlevels") >= 15)
        {
            btn6.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears onTimeclick first so the store accepts clicks again, then applies the grant for the
    /// purchased product id.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        onTimeclick = false;
        if (purchase.productId == "com.daldalor.beachicecreamdelivery2.noads")
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            btn1.gameObject.SetActive(false);
        }

        if (purchase.productId == "com.daldalor.beachicecreamdelivery2.cash5k")
        {
            // GetInt returns 0 for a missing key, so a first 5k purchase stores 0 + 5000 = 5000.
            int score = PlayerPrefs.GetInt("TotalMoney") + 5000;
            PlayerPrefs.SetInt("TotalMoney", score);
        }

        if (purchase.productId == "com.daldalor.beachicecreamdelivery2.cash10k")
        {
            int score = PlayerPrefs.GetInt("TotalMoney") + 10000;
            PlayerPrefs.SetInt("TotalMoney", score);
        }

        if (purchase.productId == "com.daldalor.beachicecreamdelivery2.cash20k")
        {
            int score = PlayerPrefs.GetInt("TotalMoney") + 20000;
            PlayerPrefs.SetInt("TotalMoney", score);
        }
        if (purchase.productId == "com.daldalor.beachicecreamdelivery2.unlockalllevels")
        {
            PlayerPrefs.SetInt("TotalUnlockedlevels", 15);
            btn6.gameObject.SetActive(false);
        }

        if (purchase.productId == "com.daldalor.beachicecreamdelivery2.unlockallvehicles")
        {
            PlayerPrefs.SetInt("CycleStatus", 5);
            btn5.gameObject.SetActive(false);
        }
        // Re-applies the saved-state checks after the grant; for no ads and all levels this
        // repeats the hiding already done above.
        checkLocks();
    }

    /// <summary>
    /// Clearing the flag on any reported failure lets the player start another purchase.
    /// </summary>
    void purchaseFailedEvent(string error, int err)
    {
        onTimeclick = false;
    }


    void queryInventoryFailedEvent(string error)
    {
    }


    /// <summary>
    /// Applies the same grants as purchaseSucceededEvent to every purchase the store returns as
    /// owned, so ownership is restored from the store. Cash packs add their amount each time they
    /// appear in the list.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        foreach (GooglePurchase purchase in purchases)
        {
            if (purchase.productId == "com.daldalor.beachicecreamdelivery2.noads")
            {
                PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
                btn1.gameObject.SetActive(false);
            }

            if (purchase.productId == "com.daldalor.beachicecreamdelivery2.cash5k")
            {
                int score = PlayerPrefs.GetInt("TotalMoney") + 5000;
                PlayerPrefs.SetInt("TotalMoney", score);
            }

            if (purchase.productId == "com.daldalor.beachicecreamdelivery2.cash10k")
            {
                int score = PlayerPrefs.GetInt("TotalMoney") + 10000;
                PlayerPrefs.SetInt("TotalMoney", score);
            }

            if (purchase.productId == "com.daldalor.beachicecreamdelivery2.cash20k")
            {
                int score = PlayerPrefs.GetInt("TotalMoney") + 20000;
                PlayerPrefs.SetInt("TotalMoney", score);
            }
            if (purchase.productId == "com.daldalor.beachicecreamdelivery2.unlockalllevels")
            {
                PlayerPrefs.SetInt("TotalUnlockedlevels", 15);
                btn6.gameObject.SetActive(false);
            }

            if (purchase.productId == "com.daldalor.beachicecreamdelivery2.unlockallvehicles")
            {
                PlayerPrefs.SetInt("CycleStatus", 5);
                btn5.gameObject.SetActive(false);
            }
        }
        // Runs even when the purchase list is empty, so the buttons still reflect saved
        // PlayerPrefs.
        checkLocks();
    }

    void Update()
    {
        // Clicks are ignored while WebViewTest.ismoreGamesShowing is true, so taps on that view do
        // not reach the store buttons.
        if (Input.GetMouseButtonDown(0) && WebViewTest.ismoreGamesShowing == false)
        {
            StoreBtnClick(Input.mousePosition);
        }
    }

    void StoreBtnClick(Vector2 position)
    {

        // GetScreenRect and mousePosition are both in screen pixels. Buttons are checked in order,
        // and setting onTimeclick makes every later check fail, so one click starts at most one
        // purchase.
        if (btn1.GetScreenRect().Contains(position) && onTimeclick == false)
        {
            Debug.Log("Btn Click1");
            // The second argument is the payload string handed to the plugin with the purchase
            // request.
            GoogleIAB.purchaseProduct("com.daldalor.beachicecreamdelivery2.noads", "payload that gets stored and returned");
            onTimeclick = true;
        }

        if (btn2.GetScreenRect().Contains(position) && onTimeclick == false)
        {
            Debug.Log("Btn Click2");
            GoogleIAB.purchaseProduct("com.daldalor.beachicecreamdelivery2.cash5k", "payload that gets stored and returned");
            onTimeclick = true;
        }

        if (btn3.GetScreenRect().Contains(position) && onTimeclick == false)
        {
            Debug.Log("Btn Click3");
            GoogleIAB.purchaseProduct("com.daldalor.beachicecreamdelivery2.cash10k", "payload that gets stored and returned");
            onTimeclick = true;
        }

        if (btn4.GetScreenRect().Contains(position) && onTimeclick == false)
        {
            Debug.Log("Btn Click4");
            GoogleIAB.purchaseProduct("com.daldalor.beachicecreamdelivery2.cash20k", "payload that gets stored and returned");
            onTimeclick = true;
        }

        if (btn5.GetScreenRect().Contains(position) && onTimeclick == false)
        {
            Debug.Log("Btn Click5");
            GoogleIAB.purchaseProduct("com.daldalor.beachicecreamdelivery2.unlockallvehicles", "payload that gets stored and returned");
            onTimeclick = true;
        }

        if (btn6.GetScreenRect().Contains(position) && onTimeclick == false)
        {
            Debug.Log("Btn Click6");
            GoogleIAB.purchaseProduct("com.daldalor.beachicecreamdelivery2.unlockalllevels", "payload that gets stored and returned");
            onTimeclick = true;
        }
    }


}
