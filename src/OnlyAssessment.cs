using UnityEngine;

public class OnlyAssessment : MonoBehaviour
{
    private Rigidbody thisRB;

	// Use this for initialization
	void Start ()
    {
        this.thisRB = this.GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update ()
    {
    }

    /// <summary>
    /// Pushes the body along +z with an impulse of 5, regardless of its mass.
    /// </summary>
    public void Drop()
    {
        this.thisRB.AddForce(0f, 0f, 5f, ForceMode.Impulse);
    }
}
