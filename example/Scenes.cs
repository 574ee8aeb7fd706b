/*
 * Builds each of the game's scenes in code and registers each builder with Player under a scene
 * name, so that a later LoadScene of that name runs it. Every builder creates its objects through
 * Obj, Add and Bt, which parent each new object, set whether it starts active and, for Bt, add a
 * Button whose click calls the given action. Player runs a builder with activation messages held
 * back, so every field set here is in place before any script's Awake or OnEnable runs. The four
 * game scenes share one builder and differ only in column count and in the drag script given to
 * each animal.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code where Unity would load them from scene files: only the objects
/// that the scripts use, with their fields set and their buttons wired. Art is blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Logo is the scene Program.Start loads first; its builder also creates the SoundManger
        // that marks itself to survive later loads.
        Player.Register("Logo", Logo);
        Player.Register("SelectLevel", SelectLevel);
        Player.Register("Level", Level);
        // These names must match the strings passed to LoadScene: Player.Load looks the builder up
        // directly, so an unregistered name throws KeyNotFoundException at the end of that frame.
        Player.Register("Game2", () => Game(2, typeof(Move2)));
        Player.Register("Game4", () => Game(4, typeof(Move4)));
        Player.Register("Game_6", () => Game(6, typeof(Move6)));
        Player.Register("Game8", () => Game(8, typeof(Move8)));
    }

    static void Logo()
    {
        var manager = Add<GameManager>("GameManager");
        // A single name gives three numbered sprites, here bj0, bj1 and bj2.
        manager.Sprites1 = Art("bj");
        manager.Sprites2 = Art("ban");
        manager.Sprites3 = Art("di");
        manager.Sprites4 = Art("lun");
        manager.Sprites5 = Art("title");
        // Range(1, 20) gives "1" to "20" and Range(2, 8) gives "÷2" to "÷9", so this is 28
        // sprites, passed as names and not numbered.
        manager.Sprites6 = Art(Enumerable.Range(1, 20).Select(i => i.ToString()).Concat(Enumerable.Range(2, 8).Select(i => "÷" + i)).ToArray());
        manager.Sprites7 = Art("cat", "dog", "pig", "duck", "rabbit");
        // A later load of Logo builds another SoundManger, and its Awake destroys it because
        // Instance is already set.
        var sound = Add<SoundManger>("SoundManger");
        // Must be set inside the build, before Awaken runs SoundManger.Awake, whose PlayMusic
        // plays this source.
        sound.MusicSource = Add<AudioSource>("MusicSource", sound.transform);
        // Looping keeps the music reported as playing by Show; ClickSource does not loop and so
        // stops showing as playing after a frame.
        sound.MusicSource.loop = true;
        sound.ClickSource = Add<AudioSource>("ClickSource", sound.transform);
        var java = Add<CallJavaManager>("CallJavaManager");
        java.Privacy = Obj("Privacy", java.transform);
        var logo = Add<Logo>("Logo");
        Bt("LoadScene", logo.transform, logo.LoadScene);
        Bt("ShowSetObject", logo.transform, logo.ShowSetObject);
        Bt("ShowExitObject", logo.transform, logo.ShowExitObject);
        Bt("ShowGuanYuObject", logo.transform, logo.ShowGuanYuObject);
        // Built inactive, so Awaken skips it and its Awake waits until it is first shown with
        // SetActive(true).
        var set = Add<SetManger>("Set", null, false);
        logo.SetObject = set.gameObject;
        set.Music1 = Obj("Music1", set.transform);
        set.Music2 = Obj("Music2", set.transform);
        set.Sound1 = Obj("Sound1", set.transform);
        set.Sound2 = Obj("Sound2", set.transform);
        Bt("MusicChange1", set.transform, set.MusicChange1);
        Bt("MusicChange2", set.transform, set.MusicChange2);
        Bt("SoundChange1", set.transform, set.SoundChange1);
        Bt("SoundChange2", set.transform, set.SoundChange2);
        // This button lives under Set but calls the Logo script's method.
        Bt("HideSetObject", set.transform, logo.HideSetObject);
        logo.ExitObject = Obj("Exit", null, false);
        Bt("YesExitGame", logo.ExitObject.transform, logo.YesExitGame);
        Bt("HideExitObject", logo.ExitObject.transform, logo.HideExitObject);
        var about = Add<GuanYu>("GuanYu", null, false);
        // The same GuanYu object is shared by the Logo and CallJavaManager scripts.
        logo.GuanYuObject = java.Guanyu = about.gameObject;
        Bt("ShowPrivacy", about.transform, about.ShowPrivacy);
        Bt("HideGuanYuObject", about.transform, logo.HideGuanYuObject);
    }

    static void SelectLevel()
    {
        var select = Add<SelectLevel>("SelectLevel");
        select.BtParent = Obj("BtParent", select.transform).transform;
        for (int i = 0; i < 3; i++)
        {
            Transform theme = null;
            // theme must be declared before the lambda can capture it, and it is assigned before
            // any click runs; declared inside the loop, each theme's lambda gets its own variable.
            theme = Bt("Theme" + i, select.BtParent, () => select.BtClick(theme)).transform;
            // Only the side themes, with i of 1 or 2, start with their Mask shown.
            Obj("Mask", theme, i > 0);
            if (i > 0)
            {
                // The front theme stands at x 0 with scale 1, the others to its sides, smaller.
                theme.localPosition = new Vector3(i == 1 ? -500 : 500, 0, 0);
                theme.localScale = new Vector3(0.8f, 0.8f, 1);
            }
        }
        Bt("LoadLogoScene", select.transform, select.LoadLogoScene);
    }

    static void Level()
    {
        var level = Add<Level>("Level");
        level.Title = Add<Image>("Title", level.transform);
        level.Left = Bt("Left", level.transform, () => level.BtClick(0));
        // Starts non-interactable, so Click Left answers "Left is locked" until it is unlocked.
        level.Left.interactable = false;
        level.Right = Bt("Right", level.transform, () => level.BtClick(1));
        level.LevParent = Obj("LevParent", level.transform).transform;
        // Twenty buttons, Level1 to Level20; only the first ten start active, so Level11 is built
        // hidden.
        for (int i = 1; i <= 20; i++)
        {
            // LevelButton wires its own button.
            var button = Add<Button>("Level" + i, level.LevParent, i <= 10);
            button.gameObject.AddComponent<LevelButton>();
            Add<Text>("Num", button.transform).text = i.ToString();
        }
        Bt("LoadSelectLevel", level.transform, level.LoadSelectLevel);
    }

    // One builder for Game2, Game4, Game_6 and Game8: n columns, dragged by the MoveN script.
    static void Game(int n, Type move)
    {
        // The Game8 script serves all four column counts.
        var game = Add<Game8>("Game");
        game.BigOrSmall = Add<SpriteRenderer>("BigOrSmall", game.transform);
        // Three sprites in this order: ">", "=", "<".
        game.Sprites = Art(">", "=", "<");
        game.Bj = Add<SpriteRenderer>("Bj", game.transform);
        game.Bj.gameObject.AddComponent<ShiPei>();
        game.Di = Add<SpriteRenderer>("Di", game.transform);
        game.Ban = Add<SpriteRenderer>("Ban", game.transform);
        game.LunLeft = Add<SpriteRenderer>("LunLeft", game.transform);
        game.LunRight = Add<SpriteRenderer>("LunRight", game.transform);
        // Slots: left columns outer to inner, then right columns outer to inner, as the MoveN
        // scripts' child indices say. Anchors Pos0..Pos{n-1} run from left to right.
        game.AmimalsParents = Obj("AmimalsParents", game.Ban.transform).transform;
        var slots = new Transform[n];
        var anchors = new Transform[n];
        for (int i = 0; i < n; i++)
        {
            slots[i] = Add<SetPostion>("Slot" + i, game.AmimalsParents).transform;
            anchors[i] = Obj("Pos" + i, game.Ban.transform).transform;
            // Anchors are spaced 16/n apart and centred on 0: n = 4 gives x = -6, -2, 2, 6 and n =
            // 8 gives -7 to 7 in steps of 2.
            anchors[i].localPosition = new Vector3((i - (n - 1) / 2f) * 16f / n, 0, 0);
        }
        // n/2 splits the slots evenly: for n = 6, Slot0 to Slot2 go left and Slot3 to Slot5 go
        // right.
        game.AnimalLeft = slots.Take(n / 2).ToArray();
        game.Animalright = slots.Skip(n / 2).ToArray();
        game.AmimalParent = Obj("AmimalParent", game.transform).transform;
        // Six animals in every game scene, whatever n is; x = 2i - 7 places them at -5, -3, -1, 1,
        // 3 and 5 with y = -4.
        for (int i = 1; i <= 6; i++)
        {
            var animal = Add<SpriteRenderer>("Animal" + i, game.AmimalParent);
            animal.transform.localPosition = new Vector3(2 * i - 7, -4, 0);
            // Player.Drag only drags objects that have an enabled BoxCollider2D.
            animal.gameObject.AddComponent<BoxCollider2D>();
            // dynamic lets the drag script's type be chosen at run time; each MoveN type needs
            // public members Parent, TransformsPos and TransformsParPos, or the build throws a
            // binder exception.
            dynamic drag = animal.gameObject.AddComponent(move);
            drag.Parent = game.AmimalParent;
            drag.TransformsPos = anchors;
            drag.TransformsParPos = game.AmimalsParents;
            Add<SpriteRenderer>("Num", animal.transform);
        }
        game.Lefttext = Label("Lefttext", game.transform);
        game.Righttext = Label("Righttext", game.transform);
        game.AllnumberLeft = Label("AllnumberLeft", game.transform);
        game.AllnumberRight = Label("AllnumberRight", game.transform);
        game.Leng = Add<Text>("Leng", game.transform, false);
        game.Tishi = Add<Text>("Tishi", game.transform, false);
        game.Tishi.gameObject.AddComponent<TiShi>();
        game.VidetBt = Bt("VidetBt", game.transform, game.ShowTiShi);
        game.Gameover = Obj("Gameover", game.transform, false);
        // Gameover starts inactive, so GameFinsh gets Awake and OnEnable when it is first shown.
        game.Gameover.AddComponent<GameFinsh>();
        Bt("NextLevel", game.Gameover.transform, game.NextLevel);
        Bt("LoadSelect", game.Gameover.transform, game.LoadSelect);
        // Two buttons share the name LoadSelect, and Click takes the first one in depth-first
        // order, which is the Gameover one while it is shown; both call the same method.
        Bt("LoadSelect", game.transform, game.LoadSelect);
        Bt("LoadLogo", game.transform, game.LoadLogo);
    }

    static Text Label(string name, Transform parent)
    {
        var text = Add<Text>(name, parent);
        // Each label gets the bg sprites bg0, bg1 and bg2.
        text.gameObject.AddComponent<Textnumscripes>().Sprites1 = Art("bg");
        Add<Image>("Bg", text.transform, false);
        return text;
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        // A new object starts active, so SetActive(true) returns at once; during a build,
        // SetActive(false) only clears the flag.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Button Bt(string name, Transform parent, Action call)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(call);
        return button;
    }

    // Placeholder art: one blank sprite a name, or three numbered ones for a prefix.
    static Sprite[] Art(params string[] names)
    {
        if (names.Length == 1)
        {
            // Concatenation turns the int into text, so "bj" becomes "bj0", "bj1" and "bj2"; a
            // single name can never yield a single sprite.
            names = new[] { names[0] + 0, names[0] + 1, names[0] + 2 };
        }
        return names.Select(name => new Sprite { name = name }).ToArray();
    }
}
