using UnityEngine;

/// <summary>
/// Periodically spawns clouds at random heights and scales as children of this object.
/// </summary>
public class CloudSpawn : MonoBehaviour
{
    /// <summary>
    /// The cloud object that will be spawned.
    /// </summary>
    public GameObject cloud;

    private void Start()
    {
        // The interval is drawn once, not per cloud.
        InvokeRepeating("SpawnCloud", 0f, Random.Range(0.25f, 1f));
    }

    /// <summary>
    /// Gets and calculates a range for the cloud object heights.
    /// </summary>
    private void SpawnCloud()
    {
        var scale = Random.Range(.25f, 1f);

        // Screen.height is an int, so y is a whole number from half the height up to one below it.
        GameObject cloudObject = Instantiate(
            cloud,
            new Vector3(gameObject.transform.position.x, Random.Range(Screen.height / 2, Screen.height), 0),
            Quaternion.identity
        );

        cloudObject.transform.localScale = new Vector3(scale, scale, 1f);
        cloudObject.transform.SetParent(gameObject.transform);
    }
}
