/*
 * Turns the object about its Y axis by speed degrees per second.
 */
using UnityEngine;

public class Rotate_earth : MonoBehaviour
{
    private float speed = 1.0f;
    void Start()
    {

    }

    void Update()
    {
        this.transform.Rotate(new Vector3(0, Time.deltaTime * speed, 0));
    }
}
