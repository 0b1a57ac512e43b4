/*
 * Turns a horizontal ScrollRect into a paged carousel. The page index is the content's x offset
 * divided by the layout spacing, and ChangeToPage tweens the content to -page * Width. The page
 * count comes from the ball or background sprite list, depending on the current scene. Releasing
 * the mouse snaps to the nearest page, and pressing kills the snap so dragging takes over. Static
 * events report page exit, entry and completed moves, and the static instance lets other code
 * drive the carousel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIScrollRect : MonoBehaviour 
{
    public static UIScrollRect instance;

    public RectTransform Content;
    
    int PageNum;
    float Width;//两个页面之间的距离

    ScrollRect sr;
    public int choosepage;
    public int ChoosePage
    {
        get
        {
            // Example with Width 300 and x at -650: 650/300 rounds to 2, which is then clamped to
            // 0..PageNum-1. The sound plays only when the rounded page differs from the cached one
            // while bo_audio is set, which happens during a press.
            if (choosepage != Mathf.Clamp(Mathf.RoundToInt(-Content.anchoredPosition.x / Width), 0, PageNum - 1))
            {
                //PlayChooseAudio
                if(bo_audio)
                {
                    AudioManager.Play(0, false);
                }
                choosepage = Mathf.Clamp(Mathf.RoundToInt(-Content.anchoredPosition.x / Width), 0, PageNum - 1);
            }
            return choosepage;
        }
    }

    public bool bo_audio;

    /// <summary>
    /// -1 means no page has been reached yet, so the first ChangeToPage always fires ExitPage(-1)
    /// and EnterPage.
    /// </summary>
    public int CurrentPage = -1;

    /// <summary>
    /// 进入页面时会触发  int当前的页面
    /// </summary>
    public static System.Action<int> EnterPage;
    /// <summary>
    /// 当从该页面切换到其他页面时触发
    /// </summary>
    public static System.Action<int> ExitPage;
    /// <summary>
    /// 当进入跟换为当前页面时触发
    /// </summary>
    public static System.Action<int> CompleteChange;

    void Awake()
    {
        instance = this;
        sr = GetComponent<ScrollRect>();

        if (GameManager.CurrentScene == GameManager.SceneName.BallSkin)
        {
            PageNum = GameManager.instance.BallSp.Length;
        }
        else
        {
            PageNum = GameManager.instance.BGsp.Length;
        }

        // Page positions use the layout group's spacing alone as the distance between pages.
        Width = Content.GetComponent<HorizontalLayoutGroup>().spacing;
    }

    void OnEnable()
    {
        // Audio is turned off so that jumping to the saved ball or scene ID plays no selection
        // sound.
        bo_audio = false;
        if (GameManager.CurrentScene == GameManager.SceneName.BallSkin)
        {
            ChangeToPage(GameManager.instance.CurrentBallID);
        }
        else
        {
            ChangeToPage(GameManager.instance.CurrentSceneID);
        }
    }

    /// <summary>
    /// 当滑动组件回弹完成之后会有略微的偏移，导致当前页面没有改变
    /// 以下方法可以改正偏移值
    /// </summary>
    void Update()
    { 
        if (Input.GetMouseButtonUp(0))
        {
            bo_audio = false;
            // If a snap tween is already running, the release is left to it.
            if (!DOTween.IsTweening(Content))
            {
                ChangeToPage(GetTargetPage());
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            bo_audio = true;
            Content.DOKill(); 
        }
    }

    /// <summary>
    /// 获取目标页面并将滑动速度设置为0
    /// </summary>
    int GetTargetPage()
    {
        // Zeroing the velocity stops inertia from dragging the content away while the snap tween
        // runs.
        sr.velocity = Vector2.zero;
        return Mathf.Clamp(Mathf.RoundToInt(-Content.anchoredPosition.x / Width), 0, PageNum - 1);
    }

    /// <summary>
    /// 跳转到指定页面
    /// </summary>
    /// <param name="page"></param>
    public void ChangeToPage(int page)
    {

        // The exit and enter events fire immediately, but CurrentPage only changes when the tween
        // completes. If a press kills the tween, CurrentPage keeps the old page, and a later call
        // for the same target fires the events again.
        if (CurrentPage != page)
        {
            TriggerExitPage(CurrentPage);//当从该页面切换到其他页面时触发
            TriggerEnterPage(page);//进入页面时触发
            Content.DOAnchorPosX(-page * Width, 0.4f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                TriggerCompleteChange(page);
                CurrentPage = page;
            });
        }
        else
        {
            Content.DOAnchorPosX(-page * Width, 0.4f).SetEase(Ease.OutQuad);
        }
    }

    public static void TriggerEnterPage(int page)
    {
        if (EnterPage != null)
        {
            EnterPage(page);
            Debug.Log("TriggerEnterPage");
        }
    }

    public static void TriggerExitPage(int page)
    {
        if (ExitPage != null)
        {
            ExitPage(page);
            Debug.Log("TriggerExitPage");
        }
    }

    public static void TriggerCompleteChange(int page)
    {
        if (CompleteChange != null)
        {
            CompleteChange(page);
            Debug.Log("TriggerCompleteChange");
        }
    }
}
