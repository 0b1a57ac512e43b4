/*
 * Keeps a Text label in sync with one GameManager value, chosen by ShowData. While enabled, the
 * label is subscribed to the static GameDataManager.Check event and refreshes once straight away.
 * Each broadcast names a DataStyle, and only labels showing that style update. A non-zero score
 * also plays a short pop animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIData : MonoBehaviour 
{
    public GameDataManager.DataStyle ShowData = new GameDataManager.DataStyle();   
    Text ShowText;
    Vector3 StartScale;//开始的大小

    void Awake()
    {
        ShowText = GetComponent<Text>();
        // The base scale is captured once in Awake so the pop tween always returns to it, even
        // after an interrupted tween.
        StartScale = transform.localScale;
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps disabled labels off the static
        // event.
        GameDataManager.Check += Check;
        Check(ShowData);
    }

    void OnDisable()
    {
        GameDataManager.Check -= Check;
    }

    void Check(GameDataManager.DataStyle _ds)
    {
        // Every label receives every broadcast, so this filter limits each label to its own data
        // kind.
        if (_ds != ShowData)
        {
            return;
        }

        switch (_ds)
        {
            case GameDataManager.DataStyle.Score:
             
                // Running tweens are killed first so rapid score updates restart from the current
                // scale rather than stacking. The pop grows to 1.5x over 0.1s and shrinks back
                // over 0.15s.
                transform.DOKill();
                if(GameManager.CurrentScore != 0)
                {
                transform.DOScale(StartScale * 1.5f, 0.1f).OnComplete(() => 
                {
                    transform.DOScale(StartScale, 0.15f);

                } );
                }
                ShowText.text = GameManager.CurrentScore.ToString();
                break;
            case GameDataManager.DataStyle.Rate:
                ShowText.text = GameManager.Rate.ToString();
                break;
            case GameDataManager.DataStyle.Record:
                ShowText.text = GameManager.Record.ToString();
                break;
            case GameDataManager.DataStyle.Mode:
                // Mode values other than 0 and 1 leave the previous text in place.
                switch (GameManager.Mode)
                {
                    case 0:
                        ShowText.text = "Mode:Challenge" ;
                        break;
                    case 1:
                        ShowText.text = "Mode:Time" ;
						break;
                    default:
                        break;
                }
                break;

             case GameDataManager.DataStyle.Gold:
                ShowText.text = GameManager.Gold.ToString();
                break;
                case GameDataManager.DataStyle.RewardGold:
                ShowText.text = GameManager.RewardGold.ToString();
                break;
            default:
                break;
        }
    }
    
}
