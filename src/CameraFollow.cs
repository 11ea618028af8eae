/*
 * Moves this object rightward only, to the x of the player-tagged object's root, feeding that x to
 * GenerateLevel and adding a point each frame it advances while the player lives.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");

        if (playerObject == null)
        {
            return;
        }

        Transform player = playerObject.transform.root;

        // Only forward motion counts, so backtracking neither moves the camera nor scores.
        if (player.position.x > transform.position.x)
        {
            transform.position = new Vector3(
                player.position.x,
                transform.position.y,
                transform.position.z
            );

            
            GenerateLevel.xCurrent = player.position.x;
            if (player.gameObject.GetComponent<DestroyPlayer>() != null &&
                player.gameObject.GetComponent<DestroyPlayer>().GetAlive())
            {
                Score.score++;
            }
        }
    }
}
