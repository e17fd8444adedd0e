using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the gauge image only while Gage_fail is false; Start sets it to true, so the image starts
/// hidden.
/// </summary>
public class Gage_Enable : MonoBehaviour
{
    public static bool Gage_fail;
    Image this_image;
    // Start is called before the first frame update
    void Start()
    {
        Gage_fail = true;
        this_image = GetComponent<Image>();
        this_image.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Gage_fail == true)
        {
            this_image.enabled = false;
        }
        else if (Gage_fail == false)
        {
            this_image.enabled = true;
        }

    }
}
