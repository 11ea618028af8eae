/*
 * Toggles the child named "Game Over" to show it, then shows an ad banner when the feed
 * controller's singleton exists.
 */
using UnityEngine;

public class DeathCheck : MonoBehaviour
{
    public void GameOver()
    {
        transform
                .Find("Game Over")
                .GetComponent<ToggleUI>()
                .Toggle();

        if (AdkCustomFeed.Scripts.CustomFeedController.Instance != null)
        {
            AdkCustomFeed.Scripts.CustomFeedController.Instance
                .GetComponentInChildren<AdkCustomFeed.Scripts.AdController>()
                .ShowBanner();
        }
    }
}
