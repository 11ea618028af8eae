using UnityEngine;

public class GenerateLevel : MonoBehaviour
{
    /// <summary>
    /// How far right the level has been seen; CameraFollow sets it.
    /// </summary>
    public static float xCurrent;
}
