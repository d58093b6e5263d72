// The host's part, which the Unity engine plays in the real game: builds the GamePlay scene in code,
// runs its frames on the engine stand-in and turns each typed line into a button press.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

Host.Start("PlayerPrefs.txt");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    Host.Do(line);
    Console.WriteLine(Host.Status());
}
Application.Quit();

public static class Host
{
    static readonly Dictionary<string, int> arraySizes = new Dictionary<string, int>
    {
        { "grageCarsArray", 5 }, { "levelsArrayo", 16 }, { "selection", 5 }, { "playselection", 6 },
        { "playlock", 4 }, { "allcames", 3 }, { "opponentcars", 2 },
    };

    /// <summary>The frames run at 30 a second.</summary>
    const float frameSeconds = 1f / 30;

    public static RewardedVideo_Admob rewardedVideo;

    /// <summary>
    /// Opens the player's progress kept in prefsFile, loads the scene and runs its first frame, as at
    /// launch: no button can be pressed before the scene has been shown once.
    /// </summary>
    public static void Start(string prefsFile)
    {
        PlayerPrefs.Open(prefsFile);
        Engine.buildScene = BuildGamePlay;
        Engine.LoadScene();
        Engine.Frame(frameSeconds);
    }

    /// <summary>The GamePlay scene (build index 0): its objects, with the scripts' fields filled.</summary>
    public static void BuildGamePlay()
    {
        RenderSettings.skybox = null;
        Changecam changecam = new GameObject("Changecam").AddComponent<Changecam>();
        new GameObject("GameManager").AddComponent<GameManager>();
        ScoreManager scoreManager = new GameObject("ScoreManager").AddComponent<ScoreManager>();
        scoreManager.totalslevel = Blank("totalslevel").AddComponent<Text>();
        scoreManager.Bestscore1 = Blank("Bestscore1").AddComponent<Text>();
        scoreManager.Bestscore = Blank("Bestscore").AddComponent<Text>();
        SoundManager soundManager = new GameObject("SoundManager").AddComponent<SoundManager>();
        soundManager.s1 = Enumerable.Range(0, 3).Select(i => soundManager.gameObject.AddComponent<AudioSource>()).ToArray();
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("Colliderrrrrover").AddComponent<Colliderrrrrover>();
        rewardedVideo = new GameObject("RewardedVideo_Admob").AddComponent<RewardedVideo_Admob>();
        rewardedVideo.infoText = Blank("infoText").AddComponent<Text>();
        GUIManager gui = new GameObject("GUIManager").AddComponent<GUIManager>();
        foreach (FieldInfo field in typeof(GUIManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(gui, Blank(field.Name));
            else if (field.FieldType == typeof(Text))
                field.SetValue(gui, Blank(field.Name).AddComponent<Text>());
            else if (field.FieldType == typeof(Material))
                field.SetValue(gui, new Material(field.Name));
            else if (field.FieldType == typeof(GameObject[]))
                field.SetValue(gui, Enumerable.Range(0, arraySizes.GetValueOrDefault(field.Name)).Select(i => Blank(field.Name + "[" + i + "]")).ToArray());
        }
        foreach (GameObject car in gui.playselection)
        {
            car.tag = "Player";
            car.AddComponent<RCC_CarControllerV3>().enabled = false;
        }
        changecam.cameras = gui.allcames;
    }

    /// <summary>A blank object; only the lock icons and the menu camera start shown.</summary>
    static GameObject Blank(string name)
    {
        GameObject blank = new GameObject(name);
        blank.SetActive(Regex.IsMatch(name, @"^(level\d+lock|lock\d|mainmenuecam)$"));
        return blank;
    }

    /// <summary>
    /// One typed line: a button (a public method of GUIManager or RewardedVideo_Admob without
    /// parameters), Escape, or "wait S" for S seconds of frames; then at least one frame at 30 a second,
    /// and one more when the last one reloaded the scene, so that the new scene has run its Update.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        float seconds;
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            frames = Math.Max(1, (int)Math.Round(seconds / frameSeconds));
        else if (line == "Escape")
            Input.pressed = KeyCode.Escape;
        else if (!Press(line, GUIManager.Instance) && !Press(line, rewardedVideo))
            Console.WriteLine("unknown command: " + line);
        bool loaded = false;
        for (int i = 0; i < frames && !Engine.quit; i++)
            loaded = Engine.Frame(frameSeconds);
        if (loaded)
            Engine.Frame(frameSeconds);
    }

    static bool Press(string button, MonoBehaviour script)
    {
        MethodInfo method = script.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
        method?.Invoke(script, null);
        return method != null;
    }

    public static string Status()
    {
        AudioSource[] sources = SoundManager.Instance.s1;
        return "state " + GameManager.Instance.mainstate + ", timeScale " + Time.timeScale
            + ", skybox " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name)
            + ", sound " + (SoundManager.Instance.soundState == 0 ? "off" : "on")
            + string.Concat(Enumerable.Range(0, sources.Length).Where(i => sources[i].isPlaying).Select(i => ", s1[" + i + "] played"))
            + (GUIManager.isadmrevideo ? ", isadmrevideo" : "")
            + "\n  shown: " + string.Join(" ", Engine.objects.Where(o => o.activeSelf).Select(Describe))
            + "\n  texts: " + string.Join(" ", Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + "=\"" + t.text + "\""))
            + "\n  prefs: " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value));
    }

    static string Describe(GameObject shown)
    {
        RCC_CarControllerV3 controller = shown.GetComponent<RCC_CarControllerV3>();
        return shown.name + (controller == null ? "" : controller.enabled ? "(controller on)" : "(controller off)");
    }
}
