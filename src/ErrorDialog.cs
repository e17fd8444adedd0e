/*
 * Shows a message on a canvas that starts hidden; Open enables the canvas and sets the given text,
 * and Close hides it.
 */
using UnityEngine;
using TMPro;

public class ErrorDialog : MonoBehaviour
{
    private Canvas errorCanvas;
    [SerializeField] private TextMeshProUGUI text_Message;

    // Start is called before the first frame update
    void Start()
    {
        errorCanvas = GetComponent<Canvas>();
        Close();
    }

    /// <summary>
    /// errorCanvas is assigned in Start, so Open needs Start to have run first.
    /// </summary>
    public void Open(string message)
    {
        errorCanvas.enabled = true;
        text_Message.text = message;
        
        
    }

    public void Close()
    {
        errorCanvas.enabled = false;
    }


}
