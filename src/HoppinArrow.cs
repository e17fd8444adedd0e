/*
 * Makes a UI element bob upward from where it starts while its width pulses; both motions follow
 * the absolute value of one sine wave. Start and OnEnable capture the origin that Update offsets
 * every frame.
 */
using UnityEngine;

public class HoppinArrow : MonoBehaviour
{
    /// <summary>
    /// Time advances at twice real time, so |sin| repeats every pi/2 seconds, about 1.57 s.
    /// </summary>
    const float TIMESCALE = 2.0f;
    const float POSRANGE = 10.0f;
    const float SCALERANGE = 30.0f;
    
    private float time;

    private Transform thisTransform;
    private RectTransform thisRectTransform;
    private Vector3 thisPos;
    private Vector3 originPos;
    private Vector3 thisScale;
    private Vector3 originScale;

    void Start()
    {
        thisTransform = GetComponent<Transform>();
        thisRectTransform = GetComponent<RectTransform>();
        thisPos = thisTransform.localPosition;
        thisScale = thisRectTransform.sizeDelta;
        originPos = thisPos;
        originScale = thisScale;
    }

    void Update()
    {
        time += Time.deltaTime * TIMESCALE;

        float PosHoppinValue = Mathf.Sin(time) * POSRANGE;
        float ScaleHoppinValue = Mathf.Sin(time) * SCALERANGE;

        // Taking the absolute value turns the wave into a bounce that runs 0 to 10 units above the
        // origin and never goes below it.
        if(PosHoppinValue < 0.0f)
        {
            PosHoppinValue *= -1;
        }

        if(ScaleHoppinValue < 0.0f)
        {
            ScaleHoppinValue *= -1;
        }

        thisPos = new Vector3(originPos.x, PosHoppinValue + originPos.y, originPos.z);
        // The width runs from originScale.x - 30 when sin is 0 up to originScale.x at the peak.
        // For example, |sin| 0.5 gives 15, so the width is originScale.x - 15. The height never
        // changes.
        thisScale = new Vector2(originScale.x - (SCALERANGE - ScaleHoppinValue), originScale.y);    

        thisTransform.localPosition = thisPos;
        thisRectTransform.sizeDelta = thisScale;

        Debug.Log("INM : " + PosHoppinValue.ToString());
    }

    void OnEnable()
    {
        // Each enable makes the current localPosition the new origin; time is not reset, so the
        // bounce carries on from its current phase.
        thisTransform = GetComponent<Transform>();
        thisPos = thisTransform.localPosition;
        originPos = thisPos;
    }
}
