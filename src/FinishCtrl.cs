/*
 * Home reopens the Home screen; Restart zeroes CurrentScore, raises Check with Score when anything
 * listens (a null Check is skipped), then opens the Game screen.
 */
using UnityEngine;

public class FinishCtrl : MonoBehaviour
{
    public static FinishCtrl instance;

    void Awake()
    {
        instance = this;
    }

    public void Home()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Home);
    }

    public void Restart()
    {
        GameManager.CurrentScore = 0;
        if (GameDataManager.Check != null)
        {
            GameDataManager.Check(GameDataManager.DataStyle.Score);
        }
        GameManager.instance.OpenScene(GameManager.SceneName.Game);
    }
}
