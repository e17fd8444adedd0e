using UnityEngine;

/// <summary>
/// Turns the gun toward AIM on every frame.
/// </summary>
public class Rotate_Gun : MonoBehaviour {

    public Transform AIM;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(AIM);
	}
}
