using UnityEngine;

/// <summary>
/// Holds the game's values and the screens, one per SceneName in Scenes; OpenScene switches the
/// open one.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum SceneName { Home, Game, Pause, Finish, Exit, BuyBall, BallSkin, SceneSkin, Data, Teach }

    public static SceneName CurrentScene;
    public static int CurrentScore, Rate, Record, Mode, Gold, RewardGold;
    public static GameManager instance;

    public Sprite[] BallSp;
    public Sprite[] BGsp;
    public int CurrentBallID;
    public int CurrentSceneID;
    public GameObject[] Scenes;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// CurrentScene is set before the new screen is shown, so what wakes on it (a carousel) already
    /// sees its scene.
    /// </summary>
    public void OpenScene(SceneName name)
    {
        Scenes[(int)CurrentScene].SetActive(false);
        CurrentScene = name;
        Scenes[(int)name].SetActive(true);
    }
}
