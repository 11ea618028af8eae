/*
 * Deletes the four stored progress keys (high score, character, coins, unlocked) and saves at
 * once.
 */
using UnityEngine;

public class ClearData : MonoBehaviour
{
    public void ClearPrefs()
    {
        PlayerPrefs.DeleteKey("High Score");
        PlayerPrefs.DeleteKey("Character");
        PlayerPrefs.DeleteKey("Coins");
        PlayerPrefs.DeleteKey("Unlocked");
        PlayerPrefs.Save();
    }
}
