/*
 * Screen controller whose only action, Home, reopens the Home screen.
 */
using UnityEngine;

public class DataCtrl : MonoBehaviour
{
    public static DataCtrl instance;

    void Awake()
    {
        instance = this;
    }

    public void Home()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Home);
    }
}
