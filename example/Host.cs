// The example host: it does Unity's part for the game's scripts on the engine stand-in. It builds the
// four scenes of the build in code and hands each typed line to the game as one user action.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Seconds of game time in one frame of a wait.
    /// </summary>
    const float Step = 0.25f;

    const string Usage = "Type: click METHOD [ARG], level N, key Escape, wait SECONDS, touch A B, show";

    public static void Main()
    {
        Start();
        Console.WriteLine("Main menu. " + Usage);
        string line;
        while ((line = Console.ReadLine()) != null && Do(line))
        {
        }
    }

    /// <summary>
    /// Starts the game: scene 0 makes the AdsManager and loads the main menu.
    /// </summary>
    public static void Start()
    {
        Engine.AddScene("Start", () => { new GameObject("AdsManager").AddComponent<AdsManager>(); Application.LoadLevel(1); });
        Engine.AddScene("Mainmenu", BuildMainmenu);
        Engine.AddScene("LevelsMenu", BuildLevelsMenu);
        Engine.AddScene("Level", BuildLevel);
        Act(KeyCode.None, () => Application.LoadLevel(0));
    }

    /// <summary>
    /// Hands one typed line to the game; false once the game has quit.
    /// </summary>
    public static bool Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Action input = null;
        KeyCode key = KeyCode.None;
        switch (words.Length == 0 ? "" : words[0])
        {
            case "click":
                input = () => Click(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "level":
                input = () => Level(words[1]);
                break;
            case "key":
                key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                break;
            case "touch":
                input = () => Engine.Touch(Engine.Named(words[1]), Engine.Named(words[2]));
                break;
            case "wait":
                for (float left = float.Parse(words[1], CultureInfo.InvariantCulture); left > 0; left -= Step)
                {
                    Engine.Frame(Math.Min(left, Step), KeyCode.None, null);
                }
                return true;
            case "show":
                Show();
                return true;
            default:
                Console.WriteLine(Usage);
                return true;
        }
        Act(key, input);
        return !Engine.HasQuit;
    }

    /// <summary>
    /// One user action: its own frame, then the one in which a newly loaded scene starts and is drawn.
    /// </summary>
    public static void Act(KeyCode key, Action input)
    {
        Engine.Frame(0, key, input);
        Engine.Frame(0, KeyCode.None, null);
    }

    /// <summary>
    /// A button bound to the public method of that name, on the first script that has one.
    /// </summary>
    static void Click(string method, string arg)
    {
        foreach (GameObject o in Engine.Objects)
        {
            foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
            {
                MethodInfo bound = script.GetType().GetMethod(method);
                if (bound != null)
                {
                    bound.Invoke(script, arg == null ? null : new object[] { arg });
                    return;
                }
            }
        }
        Console.WriteLine("no button for " + method);
    }

    /// <summary>
    /// Level button n of the chosen mode's grid; a locked or hidden one does nothing.
    /// </summary>
    static void Level(string n)
    {
        if (Application.loadedLevel != 2)
        {
            return;
        }
        Levelsslection menu = Levelsslection.Instance;
        GameObject grid = PlayerPrefs.GetInt("GameMode") == 2 ? menu.levelselectionssobjtwo : menu.levelselectionssobj;
        Button button = grid.transform.GetChild(int.Parse(n) - 1).GetComponent<Button>();
        if (button.interactable && button.gameObject.activeInHierarchy)
        {
            menu.ButtonClick(n);
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " " + Engine.SceneName + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
        foreach (GameObject o in Engine.Objects)
        {
            Text text = o.GetComponent<Text>();
            Button button = o.GetComponent<Button>();
            Console.WriteLine("  " + o.name + (o.activeInHierarchy ? " shown" : " hidden") + (text == null ? "" : " \"" + text.text + "\"") + (button != null && !button.interactable ? " locked" : ""));
        }
    }

    static GameObject Make(string name, bool shown)
    {
        GameObject o = new GameObject(name);
        o.SetActive(shown);
        return o;
    }

    static void BuildMainmenu()
    {
        Mainmenu menu = new GameObject("Mainmenu").AddComponent<Mainmenu>();
        menu.quitpanel = Make("quitpanel", false);
        menu.gameoneadd = Make("gameoneadd", true);
    }

    static void BuildLevelsMenu()
    {
        Levelsslection menu = new GameObject("Levelsslection").AddComponent<Levelsslection>();
        menu.modemainpanels = Make("modemainpanels", true);
        menu.freelvls = Make("freelvls", true);
        menu.racelvls = Make("racelvls", true);
        menu.levelselectionssobj = Grid("free", menu.freelvls);
        menu.levelselectionssobjtwo = Grid("race", menu.racelvls);
    }

    /// <summary>
    /// Twenty locked level buttons, free1..free20 or race1..race20, in the mode's panel.
    /// </summary>
    static GameObject Grid(string mode, GameObject panel)
    {
        GameObject grid = new GameObject(mode + "grid");
        grid.transform.SetParent(panel.transform);
        for (int i = 1; i <= 20; i++)
        {
            GameObject button = new GameObject(mode + i);
            button.transform.SetParent(grid.transform);
            button.AddComponent<Button>().interactable = false;
        }
        return grid;
    }

    static void BuildLevel()
    {
        GameObject manager = new GameObject("Gamemanagermain");
        manager.AddComponent<Scrollbar>();
        Gamemanagermain game = manager.AddComponent<Gamemanagermain>();
        game.timermain = 120;
        game.timermaintext = new GameObject("timermaintext").AddComponent<Text>();
        game.airportnew = new GameObject("airportnew").AddComponent<AudioSource>();
        game.Startpanelinstrctn = Make("Startpanelinstrctn", true);
        game.gameplaypanel = Make("gameplaypanel", true);
        game.raceaeroplanes = Make("raceaeroplanes", true);
        game.particlesfirenew = Make("particlesfirenew", true);
        game.fireparticlespref = Make("fireparticlespref", true);
        game.levelfailpanel = Make("levelfailpanel", true);
        game.novideoppanelaviable = Make("novideoppanelaviable", true);
        game.pausepanel = Make("pausepanel", false);
        game.quitpanel = Make("quitpanel", false);
        Body("plane", "Playertest").AddComponent<collisionrroad>();
        Body("enemy", "enemynew");
        Body("obstacle", "Untagged").AddComponent<collision>();
    }

    static GameObject Body(string name, string tag)
    {
        GameObject body = Make(name, true);
        body.tag = tag;
        body.AddComponent<Collider>();
        return body;
    }
}
