using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource efxSource;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Plays the clip on the effects source.
    /// </summary>
    public void PlaySingle(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

    /// <summary>
    /// Plays one of the clips, chosen at random.
    /// </summary>
    public void RandomizeSfx(params AudioClip[] clips)
    {
        PlaySingle(clips[Random.Range(0, clips.Length)]);
    }
}
