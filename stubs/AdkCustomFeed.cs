// A plain stand-in for the ad SDK that DeathCheck calls: it shows no ad and only counts the banners
// asked for.
using UnityEngine;

namespace AdkCustomFeed.Scripts
{
    public class CustomFeedController : MonoBehaviour
    {
        public static CustomFeedController Instance;

        private void Awake()
        {
            Instance = this;
        }
    }

    public class AdController : MonoBehaviour
    {
        public int bannersAsked;

        public void ShowBanner()
        {
            bannersAsked++;
        }
    }
}
