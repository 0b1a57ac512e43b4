using UnityEngine;

/// <summary>
/// Names the game values that UIData shows; the code that changes one raises Check with its style.
/// </summary>
public class GameDataManager : MonoBehaviour
{
    public enum DataStyle { Score, Rate, Record, Mode, Gold, RewardGold }

    public static System.Action<DataStyle> Check;
}
