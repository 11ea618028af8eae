using System.Collections;
using UnityEngine;

public class Blinking : MonoBehaviour
{
    /// <summary>
    /// Uses the attached object and causes it to blink.
    /// Blinking duration is over 1 second.
    /// Gets a random invoke time between 1 and 4 seconds.
    /// </summary>
    private void Start()
    {
        // The repeat interval is drawn once here, so each object blinks at its own fixed rate for
        // its whole lifetime.
        InvokeRepeating("Blink", 2f, Random.Range(1f, 4f));
    }

    /// <summary>
    /// Triggers the blinking effect on each child of the object.
    /// </summary>
    public void Blink()
    {
        foreach (Transform child in transform)
        {
            // Every child blinks at the same moment, each over 1 second.
            StartCoroutine(BlinkOverTime(0.5f, child));
        }
    }

    /// <summary>
    /// Causes the object to blink by flattening it on the vertical axis over the
    /// specified amount of time in seconds.
    /// </summary>
    /// <param name="time">Time in seconds</param>
    /// <param name="child">Child of the object that has the script attached</param>
    private IEnumerator BlinkOverTime(float time, Transform child)
    {
        Vector3 originalScale = child.transform.localScale;
        Vector3 destinationScale = new Vector3(
            child.transform.localScale.x,
            0.2f,
            child.transform.localScale.z
        );

        var currentTime = 0.0f;

        do
        {
            currentTime += Time.deltaTime;
            // Lerp clamps its factor, so with time 0.5 the child is fully flattened after 0.25
            // seconds and held there until 0.5 seconds.
            child.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time * 2);
            yield return null;
        } while (currentTime <= time);

        currentTime = 0.0f;

        do
        {
            currentTime += Time.deltaTime;
            child.transform.localScale = Vector3.Lerp(destinationScale, originalScale, currentTime / time * 2);
            yield return null;
        } while (currentTime <= time);
    }

}
