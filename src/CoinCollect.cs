/*
 * On touching the player, plays a sound, removes the coin, and adds 100 score and one coin to both
 * the session counter and the saved total.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CoinCollect : MonoBehaviour
{
    public static int coins;
    public AudioClip collectOne;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySingle(collectOne);
            }
            Destroy(gameObject);

            Score.score += 100;
            coins++;
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
            PlayerPrefs.Save();
        }
    }
}
