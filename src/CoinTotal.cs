/*
 * Shows the saved coin total in this Text every frame, creating the key at zero on first start.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinTotal : MonoBehaviour
{
    private void Start()
    {
        if (!PlayerPrefs.HasKey("Coins"))
        {
            PlayerPrefs.SetInt("Coins", 0);
            PlayerPrefs.Save();
        }
    }

    private void Update()
    {
        GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
    }
}
