// The objects that the game's scenes would hold, by the names and tags that the scripts look up; the
// start and the tests build them alike. The clips are blank placeholders.
using System.Linq;
using AdkCustomFeed.Scripts;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Field initializers run top to bottom, and adding a script calls its Awake at once. SoundManager
/// and CustomFeedController therefore register their static instances while the fields are built,
/// before the constructor links the remaining references.
/// </summary>
public class Scene
{
    /// <summary>
    /// The object initializer sets the tag after the constructor has already run DestroyPlayer's
    /// Awake, so during that Awake the player is still "Untagged".
    /// </summary>
    public GameObject player = new GameObject("Player", typeof(Rigidbody2D), typeof(Collider2D), typeof(DestroyPlayer)) { tag = "Player" };
    public GameObject camera = new GameObject("Main Camera", typeof(CameraFollow));
    public GameObject overlay = new GameObject("UI Overlay", typeof(DeathCheck));
    public GameObject gameOver = new GameObject("Game Over", typeof(ToggleUI));
    public AudioSource sound = new GameObject("Sound Manager", typeof(SoundManager), typeof(AudioSource)).GetComponent<AudioSource>();
    public GameObject adController = new GameObject("Ad Controller", typeof(CustomFeedController));
    public AdController ad = new GameObject("Ad", typeof(AdController)).GetComponent<AdController>();
    public GameObject coin = new GameObject("Coin", typeof(Collider2D), typeof(CoinCollect));
    public GameObject saw = new GameObject("Saw", typeof(Collider2D)) { tag = "Saw" };
    public GameObject culling = new GameObject("Culling", typeof(Culling));
    public GameObject clouds = new GameObject("Clouds", typeof(CloudSpawn));
    public GameObject eye = new GameObject("Eye");
    /// <summary>
    /// Index 0 holds "Char 1 Bg", so character n's background sits at index n - 1.
    /// </summary>
    public Image[] backgrounds = Enumerable.Range(1, 3).Select(n => new GameObject($"Char {n} Bg", typeof(Image)).GetComponent<Image>()).ToArray();
    public CharacterSelect select = new GameObject("Character Select", typeof(CharacterSelect)).GetComponent<CharacterSelect>();
    public Text coinTotal = new GameObject("Coin Total", typeof(Text), typeof(CoinTotal)).GetComponent<Text>();
    public ClearData clearData = new GameObject("Clear Data", typeof(ClearData)).GetComponent<ClearData>();

    public Scene()
    {
        // Two child parts, each with a body and a hinge. The player's GetComponentsInChildren then
        // finds three bodies, its own first, and two hinges.
        for (int part = 1; part <= 2; part++)
        {
            new GameObject("Part " + part, typeof(Rigidbody2D), typeof(HingeJoint2D)).transform.SetParent(player.transform);
        }
        DestroyPlayer destroyPlayer = player.GetComponent<DestroyPlayer>();
        (destroyPlayer.sawOne, destroyPlayer.sawTwo, destroyPlayer.sawThree) = (Clip("Saw 1"), Clip("Saw 2"), Clip("Saw 3"));
        (destroyPlayer.spikesOne, destroyPlayer.spikesTwo, destroyPlayer.spikesThree) = (Clip("Spikes 1"), Clip("Spikes 2"), Clip("Spikes 3"));
        // The panel hangs under the overlay and starts hidden. While hidden, Find cannot reach it;
        // only ToggleUI on a held reference shows it.
        gameOver.transform.SetParent(overlay.transform);
        gameOver.SetActive(false);
        // The effects source is the AudioSource on the same object. Each play stores its clip
        // there, which is how the start and the tests read the last sound.
        sound.GetComponent<SoundManager>().efxSource = sound;
        ad.transform.SetParent(adController.transform);
        coin.GetComponent<CoinCollect>().collectOne = Clip("Coin");
        // The cloud template is a bare, active object named "Cloud" that stays in the scene.
        clouds.GetComponent<CloudSpawn>().cloud = new GameObject("Cloud");
        // Blinking sits on the parent "Eyes", and the eye is its child, the object whose scale the
        // start and tests watch.
        eye.transform.SetParent(new GameObject("Eyes", typeof(Blinking)).transform);
        (select.priceTwo, select.priceThree) = (new GameObject("Price 2"), new GameObject("Price 3"));
    }

    private static AudioClip Clip(string name)
    {
        // A blank clip whose only content is its name, which is what the sound checks compare.
        return new AudioClip { name = name };
    }
}
