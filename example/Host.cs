// Plays the engine's part for the scripts in src/: builds the scenes they expect, runs frames and
// takes typed commands. Results go to standard output, the engine's log to standard error.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host
{
    const float FrameLength = 0.02f;
    static readonly string[] Scenes = new[] { "Menu", "Settings", "Store", "LevelSelection", "Loading", "VehicleSel" }
        .Concat(Enumerable.Range(1, 15).Select(n => "Level" + n)).ToArray();
    int spot;

    // The game starts in Menu.
    public Host()
    {
        // Boot only clears the engine and queues the first scene, Menu; the Frame after it runs
        // Build, so the scene exists before the first command is read.
        Application.Boot(Scenes, Build);
        Frame();
    }

    public static void Main()
    {
        var host = new Host();
        string line;
        // Run ends each reply with its own newline or returns "", so replies are written as they
        // are, and a command with no output prints nothing.
        while ((line = Console.ReadLine()) != null)
            Console.Write(host.Run(line));
    }

    public string Run(string line)
    {
        var w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // The key joins the verb and the word count: "tap Start" becomes "tap 2". A known verb
            // with the wrong number of words falls through to "unknown command".
            switch (w.Length == 0 ? "" : w[0] + " " + w.Length)
            {
                case "": return "";
                case "tap 2": return Tap(w[1]);
                // The seconds become whole frames of FrameLength. For example, "wait 0.5" gives
                // Math.Round(0.5 / 0.02) = 25 frames, and a negative value runs none.
                case "wait 2":
                    for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / FrameLength); i > 0; i--)
                        Frame();
                    return "";
                case "show 1": return Show();
                case "prefs 1": return string.Concat(PlayerPrefs.All.Select(p => p.Key + " = " + p.Value + "\n"));
                case "pref 3":
                    int number;
                    // A value that parses as an integer is stored with SetInt and anything else
                    // with SetString. So "pref Coins 50" is read through GetInt and "pref
                    // NoAdsDone true" through GetString.
                    if (int.TryParse(w[2], out number))
                        PlayerPrefs.SetInt(w[1], number);
                    else
                        PlayerPrefs.SetString(w[1], w[2]);
                    return "";
                case "set 5": return Set(w[1], w[2], w[3], w[4]);
                case "send 3":
                    var target = GameObject.Find(w[1]);
                    if (!target)
                        return "no object " + w[1] + "\n";
                    target.SendMessage(w[2]);
                    return "";
                // LoadLevel only queues the scene. The Frame after it does the load, so the next
                // command already sees the new scene. An unknown name is logged and the frame runs
                // in the current scene.
                case "load 2":
                    Application.LoadLevel(w[1]);
                    Frame();
                    return "";
            }
        }
        catch (FormatException)
        {
            return "bad value in: " + line + "\n";
        }
        return "unknown command: " + line + "\n";
    }

    void Frame()
    {
        // An ordinary frame keeps the mouse where it was, with the button up.
        Application.Frame(FrameLength, Input.mousePosition, false);
    }

    // Presses the mouse at the centre of the object's GUITexture and releases it on the next frame.
    string Tap(string name)
    {
        var go = GameObject.Find(name);
        if (!go || !go.guiTexture)
            return "no GUITexture " + name + "\n";
        var r = go.guiTexture.GetScreenRect();
        // At spot 0 with the default 94 x 86 inset, the rect is 25.6,696 94x86, so the press lands
        // at 72.6,739.
        var centre = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
        // Two frames are needed because Input.Next reports down only on the frame the button
        // becomes held, and up only on the frame after it.
        Application.Frame(FrameLength, centre, true);
        Application.Frame(FrameLength, centre, false);
        return "";
    }

    string Show()
    {
        var s = new StringBuilder(Application.loadedLevelName + "\n");
        // FindObjectsOfType already skips inactive objects, and this line also drops disabled
        // textures. "0.#" keeps at most one decimal, giving lines like "Start 25.6,696 94x86".
        foreach (var t in Object.FindObjectsOfType<GUITexture>().Where(t => t.enabled))
        {
            var r = t.GetScreenRect();
            s.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#},{2:0.#} {3:0.#}x{4:0.#}\n", t.gameObject.name, r.x, r.y, r.width, r.height);
        }
        foreach (var t in Object.FindObjectsOfType<GUIText>().Where(t => t.enabled))
            s.AppendFormat("{0} \"{1}\"\n", t.gameObject.name, t.text);
        return s.ToString();
    }

    // Sets a public field or property as the engine's inspector would.
    string Set(string name, string component, string member, string value)
    {
        var go = GameObject.Find(name);
        if (!go)
            return "no object " + name + "\n";
        // Components are matched by short type name, and the first with that name wins.
        var c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == component);
        if (c == null)
            return "no component " + component + " on " + name + "\n";
        var field = c.GetType().GetField(member);
        // A public field is preferred over a property of the same name. A member that is neither a
        // public field nor a public property reports "no field".
        var property = field == null ? c.GetType().GetProperty(member) : null;
        var type = field != null ? field.FieldType : property != null ? property.PropertyType : null;
        if (type == null)
            return "no field " + member + " on " + component + "\n";
        object v;
        if (type == typeof(Vector3))
        {
            // A Vector3 is written as "x,y,z", for example "1,0,2.5"; any numbers past the third
            // are ignored.
            var xyz = value.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            v = new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        else
            v = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        if (field != null)
            field.SetValue(c, v);
        else
            property.SetValue(c, v);
        return "";
    }

    void Build(string scene)
    {
        // Each scene lays out its GUITextures from the first grid cell again.
        spot = 0;
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<AudioSource>();
        switch (scene)
        {
            case "Menu":
                Script<MainMenu>("MainMenu", 0);
                new GameObject("GSConfig").AddComponent<GSConfig>();
                // The ad kit's object comes with the first scene and is kept across scenes.
                if (!gameConfigs.mee)
                    new GameObject("gameConfigs").AddComponent<gameConfigs>();
                break;
            case "Settings": Script<Settings>("Settings", 0); break;
            case "Store": Script<JStore>("JStore", 0); break;
            case "Loading": Script<Loading>("Loading", 4); break;
            case "LevelSelection":
                // Fill gives both arrays 15 items. Each lock is then moved from its own grid cell
                // onto its level button.
                var picker = Script<LevelSelection>("LevelSelection", 15);
                for (int i = 0; i < 15; i++)
                    picker.LevelLock[i].transform.position = picker.Level[i].transform.position;
                break;
            // VehicleSel gets only the camera.
            case "VehicleSel": break;
            // Every scene not named above is a level, whose number follows the five letters of
            // "Level": "Level7" builds Level(7).
            default: Level(int.Parse(scene.Substring(5))); break;
        }
    }

    // Every object that GameManager.Start finds by name, grouped under the parents it hides and shows.
    void Level(int n)
    {
        var player = new GameObject("Player");
        player.AddComponent<Rigidbody>();
        var manager = player.AddComponent<GameManager>();
        manager.TargetSale = n;
        // Each name list is split on spaces. The first list becomes GUITextures and the second
        // GUITexts, all under the named parent.
        Group("inGame", "TimerBG DollerBG FreezNow CoolingDown TaskBG PauseHUD CoolBar CoolBarBg CoolBarFrame", "CooldLevel SalesText TaskText AlertText");
        Group("PParent", "PBG PHome PResume PStore PSettings PRestart PMgames PSound", "");
        Group("LCParent", "LCBG LCNext LCHome LCStore LCmGames LCAcheive LCLdb LCFb LCWapp LCFMsg LCTwtr", "LCMoney LCTotalSales");
        Group("LFParent", "LFBG LFRetry LFHome LFStore LFmGames LFAcheive LFShare", "LFMoney LFTotalSales");
        // The script's own comment: the help overlay and its start button exist in level 1 only.
        if (n == 1)
            Group(null, "Help Start", "");
        // The ice cream is not cooling when the level starts.
        GameObject.Find("CoolingDown").guiTexture.enabled = false;
        // Singles are false here, so the single GUITexture, GUIText and GameObject fields stay
        // empty for GameManager to find among the objects grouped above. Each array field gets 5
        // items.
        Fill(manager, 5, false);
        Stop(1, new Vector3(10, 0, 10));
        Stop(2, new Vector3(0, 0, 40));
        Stop(3, new Vector3(-60, 0, 0));
    }

    void Group(string parent, string textures, string texts)
    {
        // A null parent leaves the objects at the root of the scene.
        var p = parent == null ? null : new GameObject(parent).transform;
        foreach (var name in textures.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            Texture(name).transform.parent = p;
        foreach (var name in texts.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            new GameObject(name).AddComponent<GUIText>().transform.parent = p;
    }

    // A delivery stop with its two customers, a girl and a boy.
    void Stop(int i, Vector3 at)
    {
        var stop = new GameObject("Deliver" + i);
        stop.transform.position = at;
        var deliver = stop.AddComponent<Deliver>();
        // Girl comes first and Boy second, which the two Renderer lookups below rely on.
        deliver.Customers = new[] { "Girl" + i, "Boy" + i }.Select(name =>
        {
            var customer = new GameObject(name);
            customer.transform.parent = stop.transform;
            customer.transform.position = at;
            customer.AddComponent<Animation>();
            customer.AddComponent<Renderer>();
            return customer;
        }).ToArray();
        deliver.Girl = deliver.Customers[0].GetComponent<Renderer>();
        deliver.Boy = deliver.Customers[1].GetComponent<Renderer>();
        // Fill skips fields that are already set, so Customers, Girl and Boy, which were set
        // above, are left as they are.
        Fill(deliver, 2, false);
    }

    /// <summary>
    /// AddComponent requires new(), so scripts built here need a public parameterless constructor.
    /// </summary>
    T Script<T>(string name, int count) where T : MonoBehaviour, new()
    {
        var script = new GameObject(name).AddComponent<T>();
        // Menu-type scripts get every empty field filled, singles included.
        Fill(script, count, true);
        return script;
    }

    // Gives each empty public field new objects named after it, array items numbered from 1. Without
    // singles, single GUITexture, GUIText and GameObject fields are left to the script.
    void Fill(MonoBehaviour script, int count, bool singles)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            var t = f.FieldType;
            // A field that Awake set during AddComponent, or that the caller set first, is not
            // overwritten.
            if (f.GetValue(script) != null || (!singles && (t == typeof(GUITexture) || t == typeof(GUIText) || t == typeof(GameObject))))
                continue;
            if (t.IsArray)
            {
                // With a count of 0 the array is empty.
                var items = Array.CreateInstance(t.GetElementType(), count);
                for (int i = 0; i < count; i++)
                    items.SetValue(Make(t.GetElementType(), f.Name + (i + 1)), i);
                f.SetValue(script, items);
            }
            else
                f.SetValue(script, Make(t, f.Name));
        }
    }

    /// <summary>
    /// Any other type gives null, which leaves the field empty.
    /// </summary>
    object Make(Type t, string name)
    {
        if (t == typeof(GUITexture))
            return Texture(name);
        if (t == typeof(GUIText))
            return new GameObject(name).AddComponent<GUIText>();
        if (t == typeof(GameObject))
            return new GameObject(name);
        if (t == typeof(Renderer))
            return new GameObject(name).AddComponent<Renderer>();
        if (t == typeof(Material) || t == typeof(Texture) || t == typeof(AudioClip))
        {
            var asset = (Object)Activator.CreateInstance(t);
            asset.name = name;
            return asset;
        }
        return null;
    }

    // Each GUITexture gets its own spot on a 5 x 8 grid of the screen, where no button overlaps
    // another; sizes are the scripts' own, with a button's 94 x 86 for those that set none.
    GUITexture Texture(string name)
    {
        var texture = new GameObject(name).AddComponent<GUITexture>();
        texture.pixelInset = new Rect(0, 0, 94, 86);
        // A scale of 0 makes GetScreenRect the pixel inset moved to the transform's position.
        texture.transform.localScale = new Vector3(0, 0, 1);
        // Columns are 0.2 of the width apart, which is 256 pixels, and rows 0.12 of the height
        // apart, which is 96 pixels; both exceed 94 x 86. For example, spot 7 is column 2 and row
        // 1, so it sits at 537.6,600 pixels.
        texture.transform.position = new Vector3(0.02f + 0.2f * (spot % 5), 0.87f - 0.12f * (spot / 5), 0);
        spot++;
        return texture;
    }
}
