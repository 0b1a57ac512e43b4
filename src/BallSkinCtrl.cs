using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ball skin screen: one button per ball on its carousel's pages, in page order.
/// </summary>
public class BallSkinCtrl : MonoBehaviour
{
    public static BallSkinCtrl instance;
    public static List<Button> BallButton;

    public UIScrollRect Scroll;

    void Awake()
    {
        instance = this;
        BallButton = new List<Button>(Scroll.Content.gameObject.GetComponentsInChildren<Button>());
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
        GameManager.instance.CurrentBallID = UIScrollRect.instance.ChoosePage;
    }

    public void Home()
    {
        GameManager.instance.OpenScene(GameManager.SceneName.Home);
    }
}
