/*
 * Exit raises Application.quitting through Quit; Home reopens the Home screen instead.
 */
using UnityEngine;

public class ExitControl : MonoBehaviour
{
    public static ExitControl instance;

    void Awake()
    {
        instance = this;
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void Home()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Home);
    }
}
