/*
 * Makes this object follow the TargetUI eye icon every frame by mapping the icon's position to a
 * screen point and back onto the icon's plane, so the attached trail draws the gaze path. EyeTrace
 * turns the trail on at the first replayed point and off when the replay ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EyeIconTrace : MonoBehaviour
{
    Vector3 v;

    //Eye Tracile表示の際、Traileを表示するための座標
    private Vector2 GazeTrailPos;

    //eye tracile
    public TrailRenderer trailRenderer;

    //main camera
    public Camera MainCam;

    //eyecon
    public RectTransform TargetUI;

    Vector3 startPos;

    void Start()
    {
        startPos = new Vector3();
    }

    void Update()
    {
        //視線を表示するオブジェクトのUIをワールド座標に変換
        GazeTrailPos = RectTransformUtility.WorldToScreenPoint(MainCam, TargetUI.position);
        //対応したUIのワールド座標を取得
        RectTransformUtility.ScreenPointToWorldPointInRectangle(TargetUI, GazeTrailPos, MainCam, out v);

        transform.position = v;
    }

    /// <summary>
    /// Trail segments are kept only after a 0.1 s delay, and then for 3 s; setting time to 0 drops
    /// them again.
    /// </summary>
    public void TrailRendererOn()
    {
        StartCoroutine("StartTrail");
    }

    public void TrailRendererOff()
    {
        trailRenderer.time = 0;
    }

    private IEnumerator StartTrail()
    {
        yield return new WaitForSeconds(0.1f);
        trailRenderer.time = 3;
    }
}
