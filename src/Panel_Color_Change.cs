/*
 * Darkens the panel's masked child image to a fixed grey when Color_Change is called; Start must
 * run first to find the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Color_Change : MonoBehaviour {

    private GameObject this_Image;
    private Image target_Image;
    private Color selected_color;

	// Use this for initialization
	void Start () {
        this_Image = this.gameObject.transform.Find("Canvas/Mask/Image").gameObject;
        target_Image = this_Image.GetComponent<Image>();
        selected_color = new Color(0.3f, 0.3f, 0.3f);
	}
	
    public void Color_Change()
    {
        target_Image.color = selected_color;
    }
}
