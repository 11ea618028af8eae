/*
 * Destroys any object that enters its trigger or hits its collider, with no tag check.
 */
using UnityEngine;

public class Culling : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Destroy(collision.gameObject);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(collision.gameObject);
    }
}
