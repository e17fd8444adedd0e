/*
 * Pressing T while the main camera is inactive returns from the credits: it enables the main
 * canvas, activates the main camera, hides the credit camera and canvas, and plays SE.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputT : MonoBehaviour
{

	public GameObject Canvas;
	public AudioSource SE;
	public GameObject MainCamera, CreditCamera,CreditCanvas;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.T))
		{
			if (MainCamera.activeSelf == false)
			{
				Canvas.GetComponent<Canvas>().enabled = true;
                
				if(MainCamera.activeSelf == false)
				{
					MainCamera.SetActive(true);
					CreditCamera.SetActive(false);
					CreditCanvas.SetActive(false);
				}


				SE.Play();
			}
		}
	}
}
