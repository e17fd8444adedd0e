using UnityEngine;

/// <summary>
/// Removes the flash object once its particle system has run its full duration.
/// </summary>
public class Muzzle_Flush : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ParticleSystem par = GetComponent<ParticleSystem>();
		Destroy(gameObject,par.duration);
	}
	
    //Update is called once per frame
	void Update () {
		
	}
}
