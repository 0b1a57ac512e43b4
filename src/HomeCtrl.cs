/*
 * Home screen actions: all but Mode open another screen through GameManager.OpenScene, while Mode
 * flips GameManager.Mode and raises Check with Mode so listening labels can refresh.
 */
using UnityEngine;

public class HomeCtrl : MonoBehaviour
{
    public static HomeCtrl instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The how-to-play screen comes before a game.
    /// </summary>
    public void EnterGame()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Teach);
    }

    /// <summary>
    /// Switches between Challenge (0) and Time (1).
    /// </summary>
    public void Mode()
    {
        // Any value but 0 becomes 0, so an out-of-range 2 turns into 0, not 1.
        GameManager.Mode = GameManager.Mode == 0 ? 1 : 0;
        if (GameDataManager.Check != null)
        {
            GameDataManager.Check(GameDataManager.DataStyle.Mode);
        }
    }

    public void BallSkin()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.BallSkin);
    }

    public void SceneSkin()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.SceneSkin);
    }

    public void OpenData()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Data);
    }
}
