using UnityEngine;

public class Score : MonoBehaviour
{
    /// <summary>
    /// The run's score; CameraFollow and CoinCollect add to it.
    /// </summary>
    public static int score;
}
