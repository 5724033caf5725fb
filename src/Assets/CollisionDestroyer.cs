using UnityEngine;

public class CollisionDestroyer : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D shit)
    {
        if (shit.gameObject.tag == "gr")
        {
            Destroy(gameObject);
        }
        if (shit.gameObject.tag == "coin")
        {
            Destroy(gameObject);
        }
        if (shit.gameObject.tag == "co")
        {
            Destroy(gameObject);
        }
        if (shit.gameObject.tag == "op")
        {
            Destroy(gameObject);
        }
    }
}
