/*
 * Places this scrollbar in Start using the height of the object named Option_Canvas. offsetMin
 * becomes (-height-20, height-20) and offsetMax becomes (-24, 20), so a height of 600 gives (-620,
 * 580) and (-24, 20).
 */
using UnityEngine;

public class ScrollBarAdjust : MonoBehaviour
{

    float left;
    float right;
    float top;
    float bottom;
    float canvas_Height;
    RectTransform this_transform;
    GameObject canvas;
    float origin_Width;
    float origin_Height;

    void Start()
    {
        canvas = GameObject.Find("Option_Canvas");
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
    }
}
