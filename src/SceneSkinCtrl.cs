using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The background skin screen: one button per background on its carousel's pages, in page order.
/// </summary>
public class SceneSkinCtrl : MonoBehaviour
{
    public static SceneSkinCtrl instance;
    public static List<Button> ScreenButton;

    public UIScrollRect Scroll;

    void Awake()
    {
        instance = this;
        ScreenButton = new List<Button>(Scroll.Content.gameObject.GetComponentsInChildren<Button>());
    }

    /// <summary>
    /// Each skin screen has its own carousel, and Awake runs only once.
    /// </summary>
    void OnEnable()
    {
        UIScrollRect.instance = Scroll;
    }

    public void Choose()
    {
        GameManager.instance.CurrentSceneID = UIScrollRect.instance.ChoosePage;
    }

    public void Home()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Home);
    }
}
