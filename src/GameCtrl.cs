/*
 * Pause, its one action, swaps the Game screen for the Pause screen.
 */
using UnityEngine;

public class GameCtrl : MonoBehaviour
{
    public static GameCtrl instance;

    void Awake()
    {
        instance = this;
    }

    public void Pause()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Pause);
    }
}
