// The host: plays Unity's part for the game's scripts. It boots the objects kept across scenes,
// builds the scenes Menu, LoadingMap, SelectMap and GamePlay in code, and turns typed commands
// into the clicks and drags that Unity's EventSystem would deliver (README lists the commands).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    // Game [--prefs FILE] [SCENE]: progress is kept in FILE (game.prefs by default).
    public static void Main(string[] args)
    {
        string prefs = "game.prefs", scene = "Menu";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
            else scene = args[i];
        }
        Host.Boot(prefs, scene);
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null && Host.Run(line)) { }
    }
}

public static class Host
{
    public static Assets assets;

    public static void Boot(string prefsPath, string scene)
    {
        Engine.Reset();
        PlayerPrefs.Open(prefsPath);
        assets = new Assets();
        new GameObject("GamemanagerControll").AddComponent<GamemanagerControll>();
        var audio = new GameObject("AudioManager");
        var manager = audio.AddComponent<AudioManager>();
        Set(manager, "Sound", Enum.GetNames(typeof(AudioSound)).Select(n => Assets.Child(audio, n).AddComponent<AudioSource>()).ToArray());
        Set(manager, "Music", Assets.Child(audio, "Music").AddComponent<AudioSource>());
        Set(manager, "MusicBackground", Enum.GetNames(typeof(AudioMusic)).Select(n => new AudioClip { name = n }).ToArray());
        // A fresh install has sound on.
        manager.checkM = manager.checkS = 1;
        new GameObject("MobileRewardAd").AddComponent<MobileRewardAd>();
        Scenes.Register();
        Engine.Load(scene);
        Engine.Frame();
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    // One command; false once the player quits.
    public static bool Run(string line)
    {
        var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "quit": return false;
            case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "show": Show(); break;
            case "drag": Drag(Find(words[1]), Find(words[2])); break;
            default: Press(words[0], words.Length > 1 ? int.Parse(words[1]) : (int?)null); break;
        }
        return !Application.isQuitting;
    }

    // Frames of 0.02 s for s seconds.
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f) && !Application.isQuitting; i++) Engine.Frame();
    }

    // One line per active object of the scene; a Text also shows its text.
    public static void Show()
    {
        foreach (var go in Engine.Live.Where(g => !g.transform.root.gameObject.kept && g.activeInHierarchy))
        {
            var text = go.GetComponent<Text>();
            Console.WriteLine(text != null ? go.name + ": " + text.text : go.name);
        }
    }

    // "Class" is the first live, enabled component of that class; "Class#k" the k-th in creation order.
    public static MonoBehaviour Find(string spec)
    {
        var parts = spec.Split('#');
        var all = Engine.Live.SelectMany(g => g.components).OfType<MonoBehaviour>()
            .Where(c => c.GetType().Name == parts[0]).ToList();
        var found = parts.Length > 1 ? all.ElementAtOrDefault(int.Parse(parts[1]))
            : all.FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy);
        if (found == null) Console.WriteLine("not found: " + spec);
        return found;
    }

    static bool Enabled(MonoBehaviour c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

    // The methods that the scenes' buttons call; NextStage stands for NextStage1 to NextStage30.
    static readonly string[] buttons =
    {
        "Menu.showpanel", "Menu.closepanel", "Menu.goPlay", "Menu.goShop", "Menu.exit", "Menu.OffSound", "Menu.OnSound",
        "SelectLevelMap.ShowPanelShop", "SelectLevelMap.ClosePanelShop", "SelectLevelMap.Backmenu", "SelectLevelMap.showConfirm",
        "SelectLevelMap.closeConfirm", "SelectLevelMap.confirmbuy", "SelectLevelMap.ShowPanelChonItem",
        "SelectLevelMap.ClosePanelChonItem", "SelectLevelMap.NextStage", "ButtonBuy.BuyItem", "ChonItemHolder.Chon",
        "ChonItemManager.close", "CharacterManager.ChonChar", "GameSceneControl.XemVideo", "GameSceneControl.XemQC",
        "GameSceneControl.closePanelXemVideo", "GameSceneControl.RePlay", "GameSceneControl.PauseGame",
        "GameSceneControl.ResumeGame", "GameSceneControl.ClosePanelChonChar", "GameSceneControl.GoHome",
        "GameSceneControl.Shop", "GameSceneControl.NextLevel", "ControlAdRewardVideo.ButtonConfirm",
        "ControlAdRewardVideo.ButtoncheckInternet"
    };

    // A button press: the public method that a button calls, with the int argument where given,
    // then a frame. A level's button lies under its lock overlay (unlockN) while that is shown.
    static void Press(string target, int? arg)
    {
        int dot = target.LastIndexOf('.');
        string name = target.Substring(dot + 1);
        bool button = dot > 0 && buttons.Contains(target.Substring(0, dot).Split('#')[0] + "." + name.TrimEnd("0123456789".ToCharArray()));
        var component = button ? Find(target.Substring(0, dot)) : null;
        var method = component?.GetType().GetMethods()
            .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (arg.HasValue ? 1 : 0));
        var overlay = name.StartsWith("NextStage") ? component?.GetType().GetField(name.Replace("NextStage", "unlock"))?.GetValue(component) as GameObject : null;
        if (method == null) Console.WriteLine("no such button: " + target);
        else if (!Enabled(component)) Console.WriteLine("not active: " + target);
        else if (overlay != null && overlay.activeInHierarchy) Console.WriteLine("locked: " + target);
        else Call(() => method.Invoke(component, arg.HasValue ? new object[] { arg.Value } : null));
        int loads = Engine.SceneLoads;
        Engine.Frame();
        // A scene that the press opened starts on the next frame.
        if (Engine.SceneLoads != loads) Engine.Frame();
    }

    static void Call(Action action)
    {
        try { action(); }
        catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
        catch (Exception e) { Engine.Report(e); }
    }

    // Pointer down on the source, a drag step just off it, a drag to the target, release; each
    // event only to the source's active, enabled handlers, as the EventSystem does.
    public static void Drag(MonoBehaviour source, MonoBehaviour target)
    {
        if (source == null || target == null) return;
        var data = new PointerEventData();
        void To<T>(Vector3 at, Action<T> send)
        {
            Input.mousePosition = at;
            foreach (var h in source.gameObject.components.OfType<MonoBehaviour>().Where(Enabled).OfType<T>().ToList())
                Call(() => send(h));
        }
        var from = source.transform.position;
        To<IPointerDownHandler>(from, h => h.OnPointerDown(data));
        To<IDragHandler>(from + new Vector3(0.1f, 0, 0), h => h.OnDrag(data));
        To<IDragHandler>(target.transform.position, h => h.OnDrag(data));
        Engine.Frame();
        To<IPointerUpHandler>(target.transform.position, h => h.OnPointerUp(data));
        Engine.Frame();
    }
}
