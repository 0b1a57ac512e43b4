/*
 * Builds, outside the engine, the object tree the game's scripts expect: a root holding
 * GameManager, TvRomoteControl and audio, and one hidden child screen per SceneName with its
 * controller and its buttons, data labels or carousel. Opening the first screen wakes that
 * screen's scripts. Drag and State act on the screen GameManager reports open. Build clears the
 * player loop but leaves the scripts' static fields as they were.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the objects that the game's scene holds, and tells what a player
/// would see.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Gap between carousel pages; the tests expect page n to rest at x = −n × 300, so page 3 sits
    /// at −900.
    /// </summary>
    public const float Spacing = 300;

    /// <summary>
    /// Empties the player loop, builds the scene with every screen hidden, then opens the first.
    /// </summary>
    public static GameObject Build(GameManager.SceneName first)
    {
        // Without this, behaviours of an earlier build would keep getting frames and key presses.
        PlayerLoop.Clear();
        GameObject root = new GameObject("Root");
        GameManager game = root.AddComponent<GameManager>();
        // TvRomoteControl wakes here, on the active root, before its button arrays below are
        // assigned.
        TvRomoteControl remote = root.AddComponent<TvRomoteControl>();
        // Added before AudioManager, whose Awake runs inside AddComponent on this active root and
        // fetches the AudioSource; the other order would leave that field null.
        root.AddComponent<AudioSource>();
        root.AddComponent<AudioManager>().Clips = new[] { new AudioClip() };
        game.BallSp = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
        game.BGsp = Enumerable.Range(0, 3).Select(i => new Sprite()).ToArray();
        // Screens are made inactive in SceneName order, so (int)name indexes Scenes, and scripts
        // added below wake only when OpenScene shows their screen.
        game.Scenes = Enum.GetNames<GameManager.SceneName>().Select(name => Child(root, name, false)).ToArray();

        GameObject home = game.Scenes[(int)GameManager.SceneName.Home];
        home.AddComponent<HomeCtrl>();
        remote.HomeButton = Buttons(home, 5);
        Labels(home, GameDataManager.DataStyle.Mode, GameDataManager.DataStyle.Record, GameDataManager.DataStyle.Gold);

        GameObject play = game.Scenes[(int)GameManager.SceneName.Game];
        play.AddComponent<GameCtrl>();
        GameObject ball = Child(play, "Ball");
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<BallCtrl>();
        Labels(play, GameDataManager.DataStyle.Score);

        GameObject pause = game.Scenes[(int)GameManager.SceneName.Pause];
        pause.AddComponent<PauseCtrl>();
        remote.PauseButton = Buttons(pause, 2);

        GameObject finish = game.Scenes[(int)GameManager.SceneName.Finish];
        finish.AddComponent<FinishCtrl>();
        remote.FinishButton = Buttons(finish, 2);
        Labels(finish, GameDataManager.DataStyle.Score, GameDataManager.DataStyle.Record, GameDataManager.DataStyle.RewardGold);

        GameObject exit = game.Scenes[(int)GameManager.SceneName.Exit];
        exit.AddComponent<ExitControl>();
        remote.ExitButton = Buttons(exit, 2);

        GameObject ballSkin = game.Scenes[(int)GameManager.SceneName.BallSkin];
        // The left side is evaluated first, but the screen is inactive, so BallSkinCtrl.Awake,
        // which reads Scroll.Content, waits until Scroll is set.
        ballSkin.AddComponent<BallSkinCtrl>().Scroll = Carousel(ballSkin, game.BallSp.Length);
        GameObject sceneSkin = game.Scenes[(int)GameManager.SceneName.SceneSkin];
        sceneSkin.AddComponent<SceneSkinCtrl>().Scroll = Carousel(sceneSkin, game.BGsp.Length);

        GameObject data = game.Scenes[(int)GameManager.SceneName.Data];
        data.AddComponent<DataCtrl>();
        Labels(data, GameDataManager.DataStyle.Rate, GameDataManager.DataStyle.Record);
        game.Scenes[(int)GameManager.SceneName.Teach].AddComponent<TeachCtrl>();

        // Hides the screen at the static CurrentScene, which is already hidden, then shows first,
        // sending Awake and OnEnable to its scripts; Start waits for the first frame.
        game.OpenScene(first);
        return root;
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject child = new GameObject(name);
        child.SetActive(active);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject[] Buttons(GameObject parent, int count)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject button = Child(parent, "Button" + i);
            button.AddComponent<Button>();
            return button;
        }).ToArray();
    }

    static void Labels(GameObject parent, params GameDataManager.DataStyle[] styles)
    {
        foreach (GameDataManager.DataStyle style in styles)
        {
            GameObject label = Child(parent, style.ToString());
            label.AddComponent<Text>();
            // ShowData is set after AddComponent; every label's screen is inactive here, so UIData
            // wakes later with its style already in place.
            label.AddComponent<UIData>().ShowData = style;
        }
    }

    static UIScrollRect Carousel(GameObject screen, int pages)
    {
        GameObject carousel = Child(screen, "Carousel");
        carousel.AddComponent<ScrollRect>();
        GameObject content = new GameObject("Content");
        // The RectTransform must be added before parenting: it replaces the plain Transform, and
        // the parent and children links live on the transform.
        content.AddComponent<RectTransform>().SetParent(carousel.transform);
        content.AddComponent<HorizontalLayoutGroup>().spacing = Spacing;
        Buttons(content, pages);
        UIScrollRect scroll = carousel.AddComponent<UIScrollRect>();
        scroll.Content = content.GetComponent<RectTransform>();
        return scroll;
    }

    /// <summary>
    /// A finger drag on the open carousel: press, move its Content by dx, release.
    /// </summary>
    public static void Drag(float dx)
    {
        // The frame lets the scripts see the press; the release is only queued, so the carousel
        // reacts only in frames the caller runs afterwards.
        PlayerLoop.PressMouse();
        PlayerLoop.Frame();
        UIScrollRect.instance.Content.anchoredPosition.x += dx;
        PlayerLoop.ReleaseMouse();
    }

    /// <summary>
    /// The open screen, the scale of its buttons, its labels, its carousel and the chosen skins.
    /// </summary>
    public static string State()
    {
        GameManager game = GameManager.instance;
        GameObject screen = game.Scenes[(int)GameManager.CurrentScene];
        string state = GameManager.CurrentScene
            + " | buttons " + string.Join(" ", screen.GetComponentsInChildren<Button>().Select(b => b.transform.localScale.x))
            + " | labels " + string.Join(", ", screen.GetComponentsInChildren<Text>().Select(t => t.gameObject.name + "=" + t.text));
        if (screen.GetComponentsInChildren<UIScrollRect>().Length > 0)
        {
            // UIScrollRect.instance is whichever carousel a skin screen's OnEnable set last, which
            // is the open screen's.
            state += " | x " + UIScrollRect.instance.Content.anchoredPosition.x + " page " + UIScrollRect.instance.CurrentPage;
        }
        return state + " | ball " + game.CurrentBallID + " scene " + game.CurrentSceneID;
    }
}
