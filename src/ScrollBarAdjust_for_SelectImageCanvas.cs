/*
 * Lays out this scrollbar in Start from the height of the ImageSelectCanvas object, with the same
 * offsets as ScrollBarAdjust. While lerp_flag is set, Update clamps the scrollbar value each frame
 * into the range 0.2044 to 0.3134, so a value of 0.5 is pulled back to 0.3134.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollBarAdjust_for_SelectImageCanvas : MonoBehaviour
{
    public bool lerp_flag{get;set;}
    float left;
    float right;
    float top;
    float bottom;
    float canvas_Height;
    RectTransform this_transform;
    GameObject canvas;
    float origin_Width;
    float origin_Height;
    Scrollbar sb;

    void Start()
    {
        // Starts unclamped and stays that way until other code sets the flag.
        lerp_flag=false;
        sb=GetComponent<Scrollbar>();
        canvas = GameObject.Find("ImageSelectCanvas");
        this_transform = this.GetComponent<RectTransform>();

        canvas_Height = canvas.GetComponent<RectTransform>().sizeDelta.y;
        left = -canvas_Height-20f;//左の座標
        right = -24f;//右の座標
        top = 20f;//上の座標
        bottom = canvas_Height - 20f;//下の座標

        this_transform.offsetMin = new Vector2(left, bottom);
        this_transform.offsetMax = new Vector2(right, top);



    }

    void Update()
    {
        if(lerp_flag)
        {
            if(sb.value>0.3134f)
            {
                sb.value=0.3134f;
            }

            if(sb.value<0.2044f)
            {
                sb.value=0.2044f;
            }


            }
        
    }


}
