/*
 * Every frame, seeds default prefs, shows price labels for characters not yet unlocked, and shades
 * the selected character's background grey; "Unlocked" is a string of digit characters checked by
 * substring.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelect : MonoBehaviour
{
    public GameObject priceTwo;
    public GameObject priceThree;

    private void Update()
    {
        if (!PlayerPrefs.HasKey("Character"))
        {
            // The default selection is character 1 when none is stored.
            PlayerPrefs.SetInt("Character", 1);
            PlayerPrefs.Save();
        }

        if (!PlayerPrefs.HasKey("Unlocked"))
        {
            // Character 1 starts unlocked.
            PlayerPrefs.SetString("Unlocked", "1");
        }

        // Contains matches the digit anywhere, so "123" hides both price labels; each price stays
        // visible until its digit is added.
        if (PlayerPrefs.GetString("Unlocked").Contains("2"))
        {
            priceTwo.SetActive(false);
        }
        else
        {
            priceTwo.SetActive(true);
        }

        if (PlayerPrefs.GetString("Unlocked").Contains("3"))
        {
            priceThree.SetActive(false);
        }
        else
        {
            priceThree.SetActive(true);
        }

        // The selected background becomes grey 204 and the others white; for 2 or 3 the colours
        // change only if that character is unlocked, otherwise the previous colouring stays.
        switch (PlayerPrefs.GetInt("Character"))
        {
            case 1:
                // Find looks these objects up by exact name every frame, so renaming them in the
                // scene breaks this.
                GameObject.Find("Char 1 Bg").GetComponent<Image>().color =
                    new Color32(204, 204, 204, 255);
                GameObject.Find("Char 2 Bg").GetComponent<Image>().color =
                    new Color32(255, 255, 255, 255);
                GameObject.Find("Char 3 Bg").GetComponent<Image>().color =
                    new Color32(255, 255, 255, 255);
                break;
            case 2:
                if (PlayerPrefs.GetString("Unlocked").Contains("2"))
                {
                    GameObject.Find("Char 1 Bg").GetComponent<Image>().color =
                        new Color32(255, 255, 255, 255);
                    GameObject.Find("Char 2 Bg").GetComponent<Image>().color =
                        new Color32(204, 204, 204, 255);
                    GameObject.Find("Char 3 Bg").GetComponent<Image>().color =
                        new Color32(255, 255, 255, 255);
                }
                break;
            case 3:
                if (PlayerPrefs.GetString("Unlocked").Contains("3"))
                {
                    GameObject.Find("Char 1 Bg").GetComponent<Image>().color =
                        new Color32(255, 255, 255, 255);
                    GameObject.Find("Char 2 Bg").GetComponent<Image>().color =
                        new Color32(255, 255, 255, 255);
                    GameObject.Find("Char 3 Bg").GetComponent<Image>().color =
                        new Color32(204, 204, 204, 255);
                }
                break;
            // Any out-of-range value resets the selection to character 1, which is painted on the
            // next frame.
            default:
                PlayerPrefs.SetInt("Character", 1);
                PlayerPrefs.Save();
                break;
        }
    }
}
