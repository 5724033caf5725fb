/*
 * Removes this object when it collides, through a non-trigger contact, with anything tagged gr,
 * coin, co or op. Other tags leave it in place.
 */
using UnityEngine;

public class CollisionDestroyer : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "gr")
        {
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "coin")
        {
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "co")
        {
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "op")
        {
            Destroy(gameObject);
        }
    }
}
