/*
 * Handles player death by collision tag: saws and spikes detach the hinged body parts, and any
 * lethal hit marks the player dead once and triggers the game over UI.
 */
using UnityEngine;

public class DestroyPlayer : MonoBehaviour
{
    public float force = 0.25f;
    public AudioClip sawOne;
    public AudioClip sawTwo;
    public AudioClip sawThree;
    public AudioClip spikesOne;
    public AudioClip spikesTwo;
    public AudioClip spikesThree;
    /// <summary>
    /// Set true in Start and only ever cleared; CameraFollow reads it through GetAlive to stop
    /// scoring.
    /// </summary>
    private bool alive;

    private void Start()
    {
        alive = true;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Saw")
        {
            if (SoundManager.instance != null)
            {
                // The sound plays on every saw hit, including after death.
                SoundManager.instance.RandomizeSfx(sawOne, sawTwo, sawThree);
            }
            // The first saw hit breaks every hinge and flings each part with random velocity, x in
            // -15..15 and y in 4..10; later hits only re-fling this root body.
            if (alive)
            {
                foreach (Rigidbody2D part in GetComponentsInChildren<Rigidbody2D>())
                {
                    Destroy(part.GetComponent<HingeJoint2D>());
                    part.velocity = new Vector3(Random.Range(-15f, 15f), Random.Range(4f, 10f), 0);
                }
                alive = false;
                // GameOver toggles the panel, so the alive guard keeps a second hit from toggling
                // it back off.
                GameObject.Find("UI Overlay").GetComponent<DeathCheck>().GameOver(); 
            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = new Vector3(Random.Range(-15f, 15f), Random.Range(4f, 10f), 0);
            }
        }
        else if (collision.collider.tag == "Spikes")
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.RandomizeSfx(spikesOne, spikesTwo, spikesThree);
            }
            if (alive)
            {
                foreach (Rigidbody2D part in GetComponentsInChildren<Rigidbody2D>())
                {
                    Destroy(part.GetComponent<HingeJoint2D>());
                }
                alive = false;
                GameObject.Find("UI Overlay").GetComponent<DeathCheck>().GameOver();
            }
            // Runs whether alive or not, pinning the root body in place on the spikes.
            GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<Rigidbody2D>().freezeRotation = true;
            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        }
        else if (collision.collider.tag == "Death")
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.RandomizeSfx(spikesOne, spikesTwo, spikesThree);
            }
            // This kills without breaking the hinges, so the body stays in one piece.
            if (alive)
            {
                alive = false;
                GameObject.Find("UI Overlay").GetComponent<DeathCheck>().GameOver();
            }
            GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<Rigidbody2D>().freezeRotation = true;
            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        }
    }

    public bool GetAlive()
    {
        return alive;
    }
}
