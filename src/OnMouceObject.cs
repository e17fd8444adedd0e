using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Logs the name of the EventSystem's currently selected object on every frame.
/// </summary>
public class OnMouceObject : MonoBehaviour
{

    //現在選択されているGameObjectを取得
    private EventSystem eventSystem;

    // Use this for initialization
    void Start()
    {
        eventSystem = FindObjectOfType<EventSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // currentSelectedGameObject is null when nothing is selected, so the log is skipped in
        // that case.
        GameObject target = eventSystem.currentSelectedGameObject;
        if (target != null) {
            Debug.Log(target.name);
        }
    }
}
