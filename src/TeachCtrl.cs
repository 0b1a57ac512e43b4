/*
 * Sure, its one action, leaves this screen for the Game screen.
 */
using UnityEngine;

public class TeachCtrl : MonoBehaviour
{
    public static TeachCtrl instance;

    void Awake()
    {
        instance = this;
    }

    public void Sure()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Game);
    }
}
