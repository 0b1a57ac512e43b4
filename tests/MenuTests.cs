/*
 * Each test builds with Scene.Build, runs 25 frames of PlayerLoop.Step, then sends keys one at a
 * time with 25 frames after each, and checks button scales, label texts, carousel position and
 * GameManager's fields. Selection is read from scale, so the checks assume scale tweens have
 * ended. Numeric KeyCode casts send codes the enum leaves unnamed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Scenes = GameManager.SceneName;
using Style = GameDataManager.DataStyle;

/// <summary>
/// Builds the scene as the start does and drives it with key presses through the player loop.
/// The scripts keep static state, so each test resets it first; the tests of this class run one
/// after another.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so this runs before each one and resets what Build
    /// leaves alone, including handlers bound to an earlier scene's objects.
    /// </summary>
    public MenuTests()
    {
        // Build keeps these indexes; the confirm test sets SelecteIndex before each Build to start
        // on a chosen button.
        TvRomoteControl.SelecteIndex = TvRomoteControl.BallSelecteIndex = TvRomoteControl.ScreenSelecteIndex = 0;
        TvRomoteControl.PauseIndex = TvRomoteControl.FinishIndex = TvRomoteControl.ExitIndex = 0;
        GameManager.CurrentScene = Scenes.Home;
        GameManager.CurrentScore = GameManager.Rate = GameManager.Record = GameManager.Mode = 0;
        GameManager.Gold = GameManager.RewardGold = 0;
        GameDataManager.Check = null;
        UIScrollRect.EnterPage = UIScrollRect.ExitPage = UIScrollRect.CompleteChange = null;
    }

    static TvRomoteControl Build(Scenes first)
    {
        GameObject root = Scene.Build(first);
        PlayerLoop.Run(0.5f);
        return root.GetComponent<TvRomoteControl>();
    }

    static void Press(params KeyCode[] keys)
    {
        foreach (KeyCode key in keys)
        {
            // Each key goes in alone, so the next frame sees exactly that key, and 25 frames
            // follow.
            PlayerLoop.Press(key);
            PlayerLoop.Run(0.5f);
        }
    }

    /// <summary>The one button at 1.2; all the others are at 1.</summary>
    static int Selected(IEnumerable<GameObject> buttons)
    {
        float[] scales = buttons.Select(b => b.transform.localScale.x).ToArray();
        // Exactly one button may differ from 1; if that one is mid-tween rather than at 1.2,
        // IndexOf gives −1 and the caller's index check fails.
        Assert.Equal(scales.Length - 1, scales.Count(s => s == 1));
        return Array.IndexOf(scales, 1.2f);
    }

    static int Selected(List<Button> buttons) { return Selected(buttons.Select(b => b.gameObject)); }

    static Text Label(string name)
    {
        // Only the open screen's active labels are searched, by the DataStyle name Scene.Labels
        // gave them; First throws when none match.
        return GameManager.instance.Scenes[(int)GameManager.CurrentScene].GetComponentsInChildren<Text>().First(t => t.gameObject.name == name);
    }

    [Fact]
    public void HomeUpDownMoveTheSelectionAndWrap()
    {
        TvRomoteControl remote = Build(Scenes.Home);
        Assert.Equal(0, Selected(remote.HomeButton));
        // Expected index after each key over five buttons: 4 (wrapping below 0), 0, 4, 0, 1, 0.
        int[] expected = { 4, 0, 4, 0, 1, 0 };
        KeyCode[] keys = { (KeyCode)19, (KeyCode)20, KeyCode.W, KeyCode.S, KeyCode.DownArrow, KeyCode.UpArrow };
        for (int i = 0; i < keys.Length; i++)
        {
            Press(keys[i]);
            Assert.Equal(expected[i], Selected(remote.HomeButton));
        }
    }

    [Fact]
    public void HomeConfirmOpensEachButtonsScreenAndSwitchesTheMode()
    {
        Scenes[] opened = { Scenes.Teach, Scenes.Home, Scenes.BallSkin, Scenes.SceneSkin, Scenes.Data };
        KeyCode[] confirms = { KeyCode.Return, KeyCode.KeypadEnter, (KeyCode)23, (KeyCode)66, (KeyCode)10 };
        for (int i = 0; i < opened.Length; i++)
        {
            TvRomoteControl.SelecteIndex = i;
            Build(Scenes.Home);
            Press(confirms[i]);
            Assert.Equal(opened[i], GameManager.CurrentScene);
        }
        TvRomoteControl.SelecteIndex = 1;
        Build(Scenes.Home);
        // Mode is 1 because the loop's second pass pressed the Mode button, and the constructor
        // does not run between passes.
        Assert.Equal("Mode:Time", Label("Mode").text);
        Press(KeyCode.JoystickButton0);
        Assert.Equal("Mode:Challenge", Label("Mode").text);
        GameManager.Mode = 2;
        GameDataManager.Check(Style.Mode);
        Assert.Equal("Mode:Challenge", Label("Mode").text);
    }

    [Fact]
    public void SkinScreensMoveTheCarouselChooseTheSkinAndGoBack()
    {
        List<int> entered = new List<int>(), exited = new List<int>();
        UIScrollRect.EnterPage += entered.Add;
        UIScrollRect.ExitPage += exited.Add;
        Build(Scenes.BallSkin);
        // LeftArrow from page 0 wraps to the last of four pages, 3, at −900; the events record
        // entering page 0 on opening with −1 left, then leaving 0 for 3.
        Press(KeyCode.LeftArrow);
        Assert.Equal(3, Selected(BallSkinCtrl.BallButton));
        Assert.Equal((-900f, 3), (UIScrollRect.instance.Content.anchoredPosition.x, UIScrollRect.instance.CurrentPage));
        Assert.Equal(new[] { 0, 3 }, entered);
        Assert.Equal(new[] { -1, 0 }, exited);
        // Page 3 wraps to 0, D moves to 1, and Return chooses ball 1.
        Press(KeyCode.RightArrow, KeyCode.D, KeyCode.Return);
        Assert.Equal(1, Selected(BallSkinCtrl.BallButton));
        Assert.Equal(1, GameManager.instance.CurrentBallID);
        Press(KeyCode.Escape);
        Assert.Equal(Scenes.Home, GameManager.CurrentScene);

        // OnEnable of the scene skin screen makes its own carousel UIScrollRect.instance; the raw
        // code is expected to land on page 2 of three.
        GameManager.instance.OpenScene(Scenes.SceneSkin);
        Press((KeyCode)21);
        Assert.Equal(2, Selected(SceneSkinCtrl.ScreenButton));
        Assert.Equal(-600f, UIScrollRect.instance.Content.anchoredPosition.x);
        Press((KeyCode)22, (KeyCode)21, (KeyCode)23);
        Assert.Equal(2, GameManager.instance.CurrentSceneID);
        Assert.Equal(1, GameManager.instance.CurrentBallID);
        Press((KeyCode)4);
        Assert.Equal(Scenes.Home, GameManager.CurrentScene);
        GameManager.instance.OpenScene(Scenes.BallSkin);
        // Reopening points instance back at the ball carousel, which kept page 1, so RightArrow is
        // expected at page 2, x −600.
        Press(KeyCode.RightArrow);
        Assert.Equal(-600f, BallSkinCtrl.instance.Scroll.Content.anchoredPosition.x);
    }

    [Fact]
    public void GameConfirmJumpsAndBackPauses()
    {
        Build(Scenes.Game);
        Press(KeyCode.Return);
        // Velocity is still JumpSpeed after 25 frames because the stub's Rigidbody2D runs no
        // physics.
        Assert.Equal(5, BallCtrl.instance.GetComponent<Rigidbody2D>().velocity.y);
        Press(KeyCode.Escape);
        Assert.Equal(Scenes.Pause, GameManager.CurrentScene);
    }

    [Fact]
    public void PauseSelectsContinueOrHomeAndIgnoresBack()
    {
        TvRomoteControl remote = Build(Scenes.Pause);
        Press(KeyCode.Escape, KeyCode.RightArrow);
        Assert.Equal(Scenes.Pause, GameManager.CurrentScene);
        Assert.Equal(1, Selected(remote.PauseButton));
        Press(KeyCode.Return);
        Assert.Equal(Scenes.Home, GameManager.CurrentScene);
        // The constructor does not run again here, so the second Build starts with PauseIndex as
        // the first half left it.
        remote = Build(Scenes.Pause);
        Press(KeyCode.LeftArrow, KeyCode.LeftArrow);
        Assert.Equal(1, Selected(remote.PauseButton));
        Press(KeyCode.A, KeyCode.Return);
        Assert.Equal(Scenes.Game, GameManager.CurrentScene);
    }

    [Fact]
    public void FinishGoesHomeOrRestarts()
    {
        GameManager.CurrentScore = 7;
        TvRomoteControl remote = Build(Scenes.Finish);
        Press(KeyCode.RightArrow);
        Assert.Equal(1, Selected(remote.FinishButton));
        Press(KeyCode.Return);
        // Label searches the open screen, so this reads the Game screen's Score label.
        Assert.Equal((Scenes.Game, 0, "0"), (GameManager.CurrentScene, GameManager.CurrentScore, Label("Score").text));
        remote = Build(Scenes.Finish);
        Press(KeyCode.RightArrow, KeyCode.Return);
        Assert.Equal(Scenes.Home, GameManager.CurrentScene);
    }

    [Fact]
    public void BackOnHomeOpensExitWhichQuitsOrReturns()
    {
        int quits = 0;
        Action quit = () => quits++;
        Application.quitting += quit;
        TvRomoteControl remote = Build(Scenes.Home);
        Press(KeyCode.Escape, KeyCode.LeftArrow);
        Assert.Equal(1, Selected(remote.ExitButton));
        Press(KeyCode.Return);
        Assert.Equal(Scenes.Home, GameManager.CurrentScene);
        Press(KeyCode.Escape, KeyCode.RightArrow, KeyCode.Return);
        // The handler is removed before asserting, so a failing count does not leave it attached
        // for later tests.
        Application.quitting -= quit;
        Assert.Equal(1, quits);
    }

    [Fact]
    public void DataAndTeachConfirm()
    {
        Build(Scenes.Data);
        Press(KeyCode.Return);
        Assert.Equal(Scenes.Home, GameManager.CurrentScene);
        Build(Scenes.Teach);
        Press(KeyCode.Return);
        Assert.Equal(Scenes.Game, GameManager.CurrentScene);
    }

    [Fact]
    public void CarouselDragSnapsToTheNearestPageWithinRange()
    {
        Build(Scenes.BallSkin);
        float[] drags = { -400, -150, 1000, -5000 };
        // Positions add to where the last snap left the content: 0 − 400 = −400 → −300; −300 − 150
        // = −450, halfway, → −600 as Mathf.RoundToInt gives the even page 2; −600 + 1000 = 400 →
        // clamped to 0; 0 − 5000 → clamped to the last page, −900.
        float[] snapped = { -300, -600, 0, -900 };
        for (int i = 0; i < drags.Length; i++)
        {
            Scene.Drag(drags[i]);
            PlayerLoop.Run(0.5f);
            Assert.Equal(snapped[i], UIScrollRect.instance.Content.anchoredPosition.x);
        }
        Assert.Equal(3, UIScrollRect.instance.CurrentPage);
    }

    [Fact]
    public void ChoosePagePlaysTheSoundOnlyDuringATouch()
    {
        AudioSource source = Build(Scenes.BallSkin).GetComponent<AudioSource>();
        UIScrollRect.instance.Content.anchoredPosition.x = -300;
        Assert.Equal(1, UIScrollRect.instance.ChoosePage);
        Assert.False(source.isPlaying);
        // Only after a frame has seen the press is a page change expected to play clip 0; the
        // stub's isPlaying never goes back to false, hence the check before.
        PlayerLoop.PressMouse();
        PlayerLoop.Frame();
        UIScrollRect.instance.Content.anchoredPosition.x = -600;
        Assert.Equal(2, UIScrollRect.instance.ChoosePage);
        Assert.True(source.isPlaying);
        Assert.Same(AudioManager.instance.Clips[0], source.clip);
    }

    [Fact]
    public void LabelsShowTheirValueAndPopOnScore()
    {
        GameManager.Record = 9;
        Build(Scenes.Finish);
        Text score = Label("Score");
        Assert.Equal(("0", "9"), (score.text, Label("Record").text));
        GameManager.Record = 10;
        GameManager.CurrentScore = 3;
        GameDataManager.Check(Style.Score);
        // Record stays 9: Check refreshes only labels of the raised style.
        Assert.Equal(("3", "9"), (score.text, Label("Record").text));
        float largest = 0;
        for (int i = 0; i < 20; i++)
        {
            PlayerLoop.Frame();
            largest = Math.Max(largest, score.transform.localScale.x);
        }
        // Over 20 frames the Score label is expected to grow to 1.5 and settle back at 1.
        Assert.Equal((1.5f, 1f), (largest, score.transform.localScale.x));
        GameManager.instance.OpenScene(Scenes.Home);
        GameDataManager.Check(Style.Score);
        GameManager.CurrentScore = 4;
        // score still refers to the hidden Finish label, which Label could no longer find; raising
        // Check while its screen is hidden is expected not to fail.
        Assert.Equal("3", score.text);
    }
}
