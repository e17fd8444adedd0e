using UnityEngine;

/// <summary>
/// Plays the fireworks once for each raise of the static trigger.
/// </summary>
public class Particle_Control : MonoBehaviour {

    public static bool Fire_Works_Trigger;

	// Use this for initialization
	void Start () {
        Fire_Works_Trigger = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Fire_Works_Trigger)
        {
            ParticleSystem particles = GetComponent<ParticleSystem>();
            particles.Play();
            // The trigger is cleared after playing, so raising it once plays one burst.
            Fire_Works_Trigger = false;
        }
        //テスト用
        if(Input.GetKey(KeyCode.F))
        {
            // Holding the F key raises the trigger again on every frame.
            Fire_Works_Trigger = true;
        }

	}
}
