/*
 * Shows at most one of six panel canvases at a time by toggling Canvas.enabled, which leaves their
 * GameObjects active. Start hides all six.
 */
using UnityEngine;

public class ImageSelectCanvasController : MonoBehaviour
{

    [SerializeField] private Canvas canvas_1Panel;
    [SerializeField] private Canvas canvas_2Panel;
    [SerializeField] private Canvas canvas_3Panel;
    [SerializeField] private Canvas canvas_4Panel;
    [SerializeField] private Canvas canvas_9Panel;
    [SerializeField] private Canvas canvas_15Panel;

    void Start()
    {
        Close();
    }

    public void Open_ImageCanvas(Canvas target_canvas)
    {
        Canvas[] canvases = new Canvas[] { canvas_1Panel, canvas_2Panel, canvas_3Panel, canvas_4Panel, canvas_9Panel, canvas_15Panel };
        Debug.Log(target_canvas,target_canvas.gameObject);

        foreach (var canvas in canvases)
        {
            // This is a reference comparison, so a target that is not among the six leaves all of
            // them disabled.
            bool isTarget = canvas == target_canvas;
            canvas.enabled = isTarget;
        }
    }

    public void Close()
    {
        Canvas[] canvases = new Canvas[] { canvas_1Panel, canvas_2Panel, canvas_3Panel, canvas_4Panel, canvas_9Panel, canvas_15Panel };
        foreach (var canvas in canvases)
        {
            canvas.enabled = false;
        }
    }
}
