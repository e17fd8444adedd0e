using UnityEngine;

public class CloudRotation : MonoBehaviour
{
    /// <summary>
    /// This is in degrees per second about the local up axis. At 3, a full turn takes 120 seconds.
    /// </summary>
    public float planetSpeedRotation = 3f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // 自転
        transform.Rotate(Vector3.up * Time.deltaTime * planetSpeedRotation);
    }
}
