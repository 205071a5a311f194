// The level template's scenes "MainMenu", "ModeSelection", "LevelSelection" and "Level1", built with
// what the scripts look up and are handed. The template's combat scripts are not part of this code:
// a level's enemies go by the "destroy" command.
using UnityEngine;
using static Make;

static class Levels
{
    /// <summary>
    /// Each of the four scene names is mapped to a builder; "ModeSelection" gets an empty one, so
    /// loading it adds nothing of its own.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["MainMenu"] = Menu;
        Engine.scenes["ModeSelection"] = () => { };
        Engine.scenes["LevelSelection"] = Selection;
        Engine.scenes["Level1"] = Play;
    }

    static void Menu()
    {
        // The canvas carries the MainMenu component, and each button's click goes straight to the
        // MainMenu method of the same role; "loading" is handed to MainMenu inactive.
        var canvas = Go("Canvas");
        var m = canvas.AddComponent<MainMenu>();
        m.loading = Go("loading", canvas, false);
        Button(canvas, "Play", m.Play);
        Button(canvas, "More", m.More);
        Button(canvas, "RateUs", m.RateUs);
        Button(canvas, "Quit", m.Quit);
        // Only the sound button also gets an Image, added to the object that Button created.
        Button(canvas, "Btn_Sound", m.Sound_On_Off).gameObject.AddComponent<UnityEngine.UI.Image>();
        Button(canvas, "CrossPromo", m.CrossPromo);
        Go("BGSound").AddComponent<AudioSource>();
    }

    // Child i of "Levels" loads level i + 1.
    static void Selection()
    {
        var canvas = Go("Canvas");
        var s = canvas.AddComponent<LevelSelection>();
        s.loading = Go("loading", canvas, false);
        var levels = Go("Levels", canvas);
        // Builds buttons Level1 to Level10 under "Levels", in that order.
        for (int i = 1; i <= 10; i++)
        {
            // The loop variable is copied so each lambda keeps its own number: the "Level3" button
            // calls levelToLoad(3). Capturing i itself would hand every button the value i has
            // after the loop.
            int level = i;
            Button(levels, "Level" + i, () => s.levelToLoad(level));
        }
        Button(canvas, "Back", s.Back);
        Go("BGSound").AddComponent<AudioSource>();
    }

    /// <summary>
    /// Builds the "Level1" scene around one Gameplay component: a pause button, the pause, success,
    /// failed and objective panels (all inactive), ten inactive level-information children, the
    /// player, the environment and ten level prefabs.
    /// </summary>
    static void Play()
    {
        var ui = Go("UI");
        ui.AddComponent<Canvas>();
        var g = ui.AddComponent<Gameplay>();
        Button(ui, "Pause", g.Pause);
        g.PausePanel = Go("PausePanel", ui, false);
        Button(g.PausePanel, "Resume", g.Resume);
        g.LevelSucessPanel = Ends(ui, "LevelSucessPanel", g);
        g.LevelFailedPanel = Ends(ui, "LevelFailedPanel", g);
        g.ObjectivePanel = Go("ObjectivePanel", ui, false);
        Text(g.ObjectivePanel, "ObjectiveText");
        Button(g.ObjectivePanel, "OK", g.ObjectivePanelOkBtn);
        g.levelInformationCanvas = Go("LevelInformation", ui);
        // LevelInformation stays active while its children "Level1" to "Level10" start inactive.
        for (int i = 1; i <= 10; i++) Go("Level" + i, g.levelInformationCanvas, false);
        g.player = Go("Player");
        g.environment = Engine.Prefab("Environment", () => Go("Environment"));
        // Slot i - 1 holds the prefab for level i; "level" is copied per pass so the builder for
        // "Level5" gets 5.
        g.levelToInstantiate = new GameObject[10];
        for (int i = 1; i <= 10; i++)
        {
            int level = i;
            g.levelToInstantiate[i - 1] = Engine.Prefab("Level" + i, () => Level(level));
        }
        Go("MiniMapCanvas").AddComponent<Canvas>();
        Go("BGSound").AddComponent<AudioSource>();
        // "Information" is active while its "Mission" child starts inactive, so the OK button is
        // only reachable once Mission is turned on.
        Button(Go("Mission", Go("Information"), false), "OK", g.InformationPanelOkBtn);
    }

    /// <summary>
    /// The success and failed panels are built the same way: inactive, each with a Menu and a
    /// LevelSelection button wired to Gameplay.
    /// </summary>
    static GameObject Ends(GameObject ui, string name, Gameplay g)
    {
        var panel = Go(name, ui, false);
        Button(panel, "Menu", g.Menu);
        Button(panel, "LevelSelection", g.LevelSelection);
        return panel;
    }

    // What Gameplay looks up in a level; the enemies that an intro turns on start inactive.
    static GameObject Level(int n)
    {
        var root = Go("Level" + n);
        // Each level's player spot lies 10 units further along x: level 3 puts it at (30, 0, 0).
        Go("PlayerPosition", root).transform.localPosition = new Vector3(n * 10, 0, 0);
        var enemies = Go("Enemies", root);
        // The three enemies start active except in levels 4, 6 and 9, where all three are built
        // inactive.
        for (int i = 1; i <= 3; i++) Go("Enemy" + i, enemies, n != 4 && n != 6 && n != 9);
        var items = Go("Items", root);
        // Only levels 3, 5 and 8 get an item, and it starts inactive; the other levels have an
        // empty "Items".
        if (n == 3 || n == 5 || n == 8) Go("Item", items, false);
        // "LevelCamera" is active but its "Camera" child starts inactive.
        Go("Camera", Go("LevelCamera", root), false);
        // Level 8 gets "Public" alone, level 4 gets "Public" and "Girl", and level 6 gets "Public"
        // and "Companion", each with an Animator.
        if (n == 4 || n == 6 || n == 8) Go("Public", root).AddComponent<Animator>();
        if (n == 4) Go("Girl", root).AddComponent<Animator>();
        if (n == 6) Go("Companion", root).AddComponent<Animator>();
        return root;
    }
}
