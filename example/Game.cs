// The host's part that Unity plays in the game: it builds the game's scene in code (no scene file,
// no art), fills the scripts' fields, runs frames and delivers the finger, the back key and button
// clicks. None of the game's logic is here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Seconds of game time per frame. "wait" rounds seconds / FrameLength to whole frames: 1 gives
    /// 8 frames, and 0.0625 gives 0.5, which Math.Round takes to 0, so no frame runs.
    /// </summary>
    public const float FrameLength = 0.125f;

    /// <summary>The dots of each grid size, row by row: a pair at both ends of each row, the 6x6 orange and light blue each over the last two rows.</summary>
    static readonly string[][] Layouts =
    {
        new[] { "R.R", "B.B", "G.G" },
        new[] { "R..R", "B..B", "G..G", "O..O" },
        new[] { "R...R", "B...B", "G...G", "W...W", "O...O" },
        new[] { "R....R", "B....B", "G....G", "W....W", "O....L", "O....L" },
    };
    /// <summary>
    /// The constructor picks the first name whose first character equals a layout letter. 'B' gives
    /// "Blue" and 'L' gives "LBlue". A letter that matches no name makes First throw.
    /// </summary>
    static readonly string[] Colours = { "Red", "Blue", "Green", "Orange", "White", "LBlue" };
    /// <summary>
    /// Turns a DetectionScript.whatColor entry into the lower-case letter Show prints for a covered
    /// cell. An entry missing from this table prints as '.'.
    /// </summary>
    static readonly Dictionary<string, char> LineLetters = new Dictionary<string, char>
    {
        ["plava"] = 'b', ["zelena"] = 'g', ["crvena"] = 'r', ["orange"] = 'o', ["bela"] = 'w', ["svetloplava"] = 'l',
    };

    public readonly MainManager Main;
    public readonly DetectionScript Detection;
    /// <summary>
    /// Index g holds the level of grid size g + 3. Show prints the first one that is active.
    /// </summary>
    public readonly GameObject[] LevelObjects = new GameObject[4];
    /// <summary>
    /// Every object made by Panel, in creation order. Show lists the names of those active in the
    /// hierarchy.
    /// </summary>
    readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Kept between commands and passed to Host.Pointer on every frame. Frames run by "wait" or
    /// "click" therefore keep the finger held until "release".
    /// </summary>
    Vector3 finger;
    bool down;

    public Game()
    {
        // Clears the objects, routines and script statics left from any earlier Game. Otherwise
        // lookups such as FindObjectOfType could find an older world's objects.
        Host.Reset();
        // Prefabs stay out of the scene, under an inactive holder, so only their clones wake.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var cell = Child(prefabs, "Polje");
        // The default 1x1 box makes Physics2D.Raycast match a point within half a unit of a cell's
        // position. With cells laid one unit apart, a finger at (1.2, -0.4) lands on column 1, row
        // 0.
        cell.AddComponent<BoxCollider2D>();

        // GridCreate makes each size's cells in a zero-length first frame; they are then laid out in
        // rows (cell k at x = its column, y = minus its row) and the dots are placed on them.
        var gameplays = new GameObject[4];
        for (int g = 0; g < 4; g++)
        {
            // g runs from 0 to 3, so size runs from 3 to 6.
            int size = g + 3;
            gameplays[g] = new GameObject($"Gameplay{size}x{size}");
            LevelObjects[g] = Child(gameplays[g], $"Level{size}x{size}");
            var grid = LevelObjects[g].AddComponent<GridCreate>();
            grid.Polje = cell;
            grid.GamePlay = LevelObjects[g];
            grid.GridH = grid.GridW = size;
        }
        Host.Frame(0);
        for (int g = 0; g < 4; g++)
        {
            foreach (Transform square in LevelObjects[g].transform)
            {
                // Cell names are read as 1-based numbers, so int.Parse throws on any other name.
                // For size 4 and name "5": k = 4, which is column 0, row 1, so the cell is placed
                // at (0, -1) and gets letter 'B', a DotBlue.
                int k = int.Parse(square.name) - 1, size = g + 3;
                square.position = new Vector3(k % size, -(k / size), 0);
                char letter = Layouts[g][k / size][k % size];
                if (letter != '.')
                    Child(square.gameObject, "Dot" + Colours.First(c => c[0] == letter)).AddComponent<Animator>();
            }
            // Each level and its gameplay start inactive, so none is shown or updated until the
            // game activates one.
            LevelObjects[g].SetActive(false);
            gameplays[g].SetActive(false);
        }

        // The stub camera maps screen to world unchanged. A finger's numbers are therefore world
        // positions: "press 2 -1" is column 2, row 1.
        new GameObject("Main Camera").AddComponent<Camera>();
        var music = Source("Music", "Music");
        var effects = Source("Effects", null);
        var tick = Source("Tick", "Tick");

        Main = new GameObject("MainManager").AddComponent<MainManager>();
        Main.Menu = Panel(null, "Menu", true);
        Main.HeadingMenu = Panel(Main.Menu, "HeadingMenu", true);
        Main.PlayButton = Panel(Main.Menu, "PlayButton", true);
        Main.SettingsButton = Panel(Main.Menu, "SettingsButton", true);
        Main.SettingsPanel = Panel(Main.Menu, "SettingsPanel", false);
        Main.SoundBUtton = Child(Main.SettingsPanel, "SoundToggle").AddComponent<Toggle>();
        Main.Levels = Panel(Main.Menu, "Levels", false);
        Main.LevelsPanel = Panel(Main.Levels, "LevelsPanel", true);
        Main.PanelsSwitch = new GameObject[4];
        Main.AnimatorPanels = new Animator[4];
        Main.LevelsSwitch = new GameObject[4];
        for (int g = 0; g < 4; g++)
        {
            // Only the 3x3 group starts shown.
            Main.PanelsSwitch[g] = Panel(Main.LevelsPanel, $"Group{g + 3}x{g + 3}", g == 0);
            Main.AnimatorPanels[g] = Main.PanelsSwitch[g].AddComponent<Animator>();
            Main.LevelsSwitch[g] = Panel(Main.Levels, $"Levels{g + 3}x{g + 3}", false);
        }
        // There are 32 levels, 8 per grid size. For level 13, i / 8 = 1, so it goes under
        // Levels4x4 with LevelObjects[1] and Timer 20.
        for (int i = 0; i < 32; i++)
        {
            var button = Child(Main.LevelsSwitch[i / 8], "Level" + i);
            Main.LevelsList.Add(new MainManager.LevelsNumber
            {
                LockedImage = Child(button, "Locked"), LevelObject = LevelObjects[i / 8], LevelNumber = i, Timer = 10 * (i / 8 + 1),
            });
        }
        Main.QuitPanel = Panel(null, "QuitPanel", false);
        Main.CanvasGamePlay = Panel(null, "CanvasGamePlay", false);
        Main.LevelVreme = Child(Main.CanvasGamePlay, "LevelVreme").AddComponent<Text>();
        Main.GameOverPanel = Panel(Main.CanvasGamePlay, "GameOverPanel", false);
        Main.CompletedPanel = Panel(Main.CanvasGamePlay, "CompletedPanel", false);
        Main.WatchVideoPanel = Panel(Main.CanvasGamePlay, "WatchVideoPanel", false);
        Main.CoomingSoon = Panel(Main.CanvasGamePlay, "CoomingSoon", false);
        (Main.Gameplay3x3, Main.Gameplay4x4, Main.Gameplay5x5, Main.Gameplay6x6) = (gameplays[0], gameplays[1], gameplays[2], gameplays[3]);
        (Main.SoundBack, Main.SoundEffect, Main.TimerZvuk) = (music, effects, tick);

        Detection = new GameObject("DetectionScript").AddComponent<DetectionScript>();
        // Show walks the children of this holder to print each drawn line.
        Detection.ParentLine = new GameObject("Lines");
        // Each line template is a child of the inactive Prefabs holder, so its LineColor script is
        // never woken there.
        Detection.LineBlue = Line(prefabs, "Blue", out var blue);
        Detection.LineBlue.AddComponent<LineColorBlue>().Line = blue;
        Detection.LineGreen = Line(prefabs, "Green", out var green);
        Detection.LineGreen.AddComponent<LineColorGreen>().Line = green;
        Detection.LineRed = Line(prefabs, "Red", out var red);
        Detection.LineRed.AddComponent<LineColorRed>().Line = red;
        Detection.LineOrange = Line(prefabs, "Orange", out var orange);
        Detection.LineOrange.AddComponent<LineColorOrange>().Line = orange;
        Detection.LineWhite = Line(prefabs, "White", out var white);
        Detection.LineWhite.AddComponent<LineColorWhite>().Line = white;
        Detection.LineLBlue = Line(prefabs, "LBlue", out var lightBlue);
        Detection.LineLBlue.AddComponent<LineColorLBlue>().Line = lightBlue;
        // Show reads an entry only where the cell index is below this array's length. With nine
        // entries, cells past the ninth print as '.' unless the array is replaced.
        Detection.UsedParts = new bool[9];
        Detection.whatColor = Enumerable.Repeat(string.Empty, 9).ToArray();
        Detection.Partikal = new GameObject("Partikal");
        // The Partikal object starts inactive.
        Detection.Partikal.SetActive(false);

        var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        // The AudioManager plays through the same Effects source that MainManager holds as
        // SoundEffect.
        audio.AudioEffects = effects;
        (audio.Klik, audio.Completed, audio.GameOver, audio.Swipe, audio.Loptice, audio.BackZvuk) =
            (Clip("Klik"), Clip("Completed"), Clip("GameOver"), Clip("Swipe"), Clip("Loptice"), Clip("BackZvuk"));
        var zsound = new GameObject("ZSound").AddComponent<ZSound>();
        zsound._audioSrc = zsound.gameObject.AddComponent<AudioSource>();
        (zsound.snd1, zsound.snd2) = (Clip("snd1"), Clip("snd2"));
        // Must be named "adsUnity", because the Android stub answers by
        // GameObject.Find("adsUnity").
        new GameObject("adsUnity").AddComponent<adsUnity>();

        // Red, blue and green ends come from the 3x3 level, and white and orange ends from the 5x5
        // level.
        var hint = new GameObject("pathfind").AddComponent<pathfind>();
        (hint.DotRed1, hint.DotRed2) = Dots(0, "Red");
        (hint.DotBlue1, hint.DotBlue2) = Dots(0, "Blue");
        (hint.DotGreen1, hint.DotGreen2) = Dots(0, "Green");
        (hint.DotWhite1, hint.DotWhite2) = Dots(2, "White");
        (hint.DotOrange1, hint.DotOrange2) = Dots(2, "Orange");

        // A quad, drawn from inside once ReverseNormals has turned it; its MeshFilter and MeshCollider
        // come with ReverseNormals, as Unity adds a script's required components.
        var background = new GameObject("Background");
        background.AddComponent<ReverseNormals>();
        var mesh = new Mesh { normals = Enumerable.Repeat(new Vector3(0, 0, 1), 4).ToArray() };
        mesh.SetTriangles(new[] { 0, 1, 2, 0, 2, 3 }, 0);
        // Set before the Frame below, so the mesh is in place when that frame first runs the
        // Background's scripts.
        background.GetComponent<MeshFilter>().mesh = mesh;
        // The first full frame wakes and starts every active root, with the finger up at the
        // origin.
        Frame();
    }

    /// <summary>Runs one command line, as typed; a line it can't read is answered with one line.</summary>
    public void Run(string line)
    {
        // Repeated spaces collapse. An empty line gives no words, so FirstOrDefault is null and
        // the line falls through to "cannot read".
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // A known word with the wrong word count matches no case and ends in the "cannot read"
            // line.
            switch (words.FirstOrDefault())
            {
                // Press and drag differ only through Input: the first held frame after an unheld
                // one reports GetMouseButtonDown, and later ones do not.
                case "press" when words.Length == 3:
                case "drag" when words.Length == 3:
                    finger = new Vector3(Number(words[1]), Number(words[2]), 0);
                    down = true;
                    Frame();
                    return;
                // This frame reports GetMouseButtonUp, since the previous frame was held.
                case "release" when words.Length == 1:
                    down = false;
                    Frame();
                    return;
                case "back" when words.Length == 1:
                    // Escape counts as pressed only in the next frame, which runs at once.
                    Host.PressKey(KeyCode.Escape);
                    Frame();
                    return;
                // For level 17, 17 / 8 = 2, so ChangeSize("5") then StartPlay(17) run in the
                // frame's input step, after Start and before Update.
                case "level" when words.Length == 2 && int.TryParse(words[1], out int level) && level >= 0 && level < 32:
                    Frame(() =>
                    {
                        Detection.ChangeSize((level / 8 + 3).ToString());
                        Main.StartPlay(level);
                    });
                    return;
                case "click" when words.Length <= 3 && words.Length > 1:
                    Click(words[1], words.ElementAtOrDefault(2));
                    return;
                case "toggle" when words.Length == 1:
                    Frame(() =>
                    {
                        Main.SoundBUtton.isOn = !Main.SoundBUtton.isOn;
                        Main.ToggleSound();
                    });
                    return;
                case "wait" when words.Length == 2:
                    // The loop stops early once the game quits.
                    for (int i = (int)Math.Round(Number(words[1]) / FrameLength); i > 0 && !Host.Quitting; i--) Frame();
                    return;
                case "show" when words.Length == 1:
                    Show();
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) { }
        Console.WriteLine("cannot read: " + line);
    }

    /// <summary>One frame; the finger is down where it last was between press and release.</summary>
    void Frame(Action click = null)
    {
        // The pointer is set before each frame, so that frame's Input reflects it.
        Host.Pointer(finger, down);
        Host.Frame(FrameLength, click);
    }

    /// <summary>A button's click: a public method of the scene's script of that type, or a static one.</summary>
    void Click(string target, string value)
    {
        var names = target.Split('.');
        // "MainManager.StartPlay" names a type in the scripts' assembly and one of its public
        // methods. A target with no dot or with two dots leaves type null, which leads to
        // FormatException.
        var type = names.Length == 2 ? typeof(MainManager).Assembly.GetType(names[0]) : null;
        var method = type?.GetMethod(names[1]);
        var parameters = method?.GetParameters();
        // An instance method needs a live object of that type, and a static method is invoked with
        // no target.
        var script = method == null || method.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type);
        if (method == null || parameters.Length != (value == null ? 0 : 1) || (!method.IsStatic && script == null))
            throw new FormatException();
        // Invariant culture reads "0.5" as a half in any locale. A parameter type Convert can't
        // reach throws InvalidCastException, which Run catches.
        var args = value == null ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
        Frame(() => method.Invoke(script, args));
    }

    /// <summary>What the screen shows: panels, locks, the timer, and the level on screen with its lines.</summary>
    void Show()
    {
        // A shown panel under a hidden parent is left out.
        Console.WriteLine("panels: " + string.Join(" ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        Console.WriteLine("locked: " + string.Join(" ", Enumerable.Range(0, 32).Where(i => Main.LevelsList[i].LockedImage.activeSelf)));
        Console.WriteLine("timer: " + Main.LevelVreme.text);
        // FindIndex returns -1 when no level is active, and then only panels, locks and the timer
        // are printed.
        int g = Array.FindIndex(LevelObjects, l => l.activeInHierarchy);
        if (g < 0) return;
        Console.WriteLine("level " + Main.BrojLevelaSave);
        for (int row = 0; row < g + 3; row++)
            Console.WriteLine(string.Join(" ", Enumerable.Range(row * (g + 3), g + 3).Select(k =>
            {
                // Child k is read as the k-th cell in row order, with row = k / (g + 3).
                var square = LevelObjects[g].transform.GetChild(k);
                if (square.childCount > 0)
                    return square.GetChild(0).name[3] + (square.GetChild(0).GetComponent<Animator>().state == "ScaleUpDown" ? "*" : " ");
                // A covered cell without a dot prints its line's lower-case letter, and any other
                // cell prints '.'.
                return k < Detection.UsedParts.Length && Detection.UsedParts[k] && LineLetters.TryGetValue(Detection.whatColor[k] ?? "", out char c) ? c + " " : ". ";
            })));
        foreach (Transform line in Detection.ParentLine.transform)
        {
            var points = line.GetComponent<LineRenderer>();
            // Invariant formatting keeps a point as the decimal mark, as in (1.5,-2).
            Console.WriteLine("line " + line.name + ": " + string.Join(" ", Enumerable.Range(0, points.positionCount)
                .Select(i => FormattableString.Invariant($"({points.GetPosition(i).x},{points.GetPosition(i).y})"))));
        }
    }

    /// <summary>
    /// "0,5" throws FormatException, which Run answers with "cannot read".
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// A hidden panel is deactivated right after creation, so frames skip it and its children until
    /// it is shown.
    /// </summary>
    GameObject Panel(GameObject parent, string name, bool shown)
    {
        var panel = parent == null ? new GameObject(name) : Child(parent, name);
        if (!shown) panel.SetActive(false);
        panels.Add(panel);
        return panel;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static AudioSource Source(string name, string clip)
    {
        var source = new GameObject(name).AddComponent<AudioSource>();
        // A null name leaves the source without a clip.
        source.clip = clip == null ? null : Clip(clip);
        return source;
    }

    static GameObject Line(GameObject holder, string colour, out LineRenderer renderer)
    {
        var line = Child(holder, "CreateLine" + colour);
        renderer = line.AddComponent<LineRenderer>();
        return line;
    }

    (Animator, Animator) Dots(int g, string colour)
    {
        // Cells are taken in child order, so dots[0] is the dot met first. A colour with fewer
        // than two dots in grid g makes the indexing throw.
        var dots = LevelObjects[g].transform.Cast<Transform>().Where(s => s.childCount > 0 && s.GetChild(0).name == "Dot" + colour)
            .Select(s => s.GetChild(0).GetComponent<Animator>()).ToArray();
        return (dots[0], dots[1]);
    }
}
