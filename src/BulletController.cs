/*
 * Stops a projectile when it touches an object tagged "Cloth" by setting its velocity to zero
 * once, on contact.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Cloth")
        {
            this.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }
}
