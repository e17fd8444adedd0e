using UnityEngine;

/// <summary>
/// Mirrors the static CanvasEnabled flag onto this canvas, writing it only when the flag changes.
/// </summary>
public class CanvasStates : MonoBehaviour
{
    private bool statesChanged;

    Canvas canvas;

    // Start is called before the first frame update
    void Start()
    {
        canvas = GetComponent<Canvas>();
        // The flag is stored at Start but not applied, so the canvas keeps its authored state
        // until the flag first changes.
        statesChanged = StaticVariableField.CanvasEnabled;
    }

    // Update is called once per frame
    void Update()
    {
        // 状態が変化したら
        if (statesChanged != StaticVariableField.CanvasEnabled)
        {
            // trueに変更したら
            if (StaticVariableField.CanvasEnabled == true)
            {
                canvas.enabled = true;
            }
            // falseに変更したら
            else if (StaticVariableField.CanvasEnabled == false)
            {
                canvas.enabled = false;
            }
            statesChanged = StaticVariableField.CanvasEnabled;
        }
    }
}
