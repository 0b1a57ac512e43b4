/*
 * Continue returns to the Game screen and Home to the Home screen.
 */
using UnityEngine;

public class PauseCtrl : MonoBehaviour
{
    public static PauseCtrl instance;

    void Awake()
    {
        instance = this;
    }

    public void Continue()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Game);
    }

    public void Home()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Home);
    }
}
