using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Follows the pointer horizontally only and raycasts from its own screen position into the scene,
/// so targets are hovered along a vertical strip rather than at the cursor point.
/// </summary>
public class XAxisMove : MonoBehaviour
{

    public Canvas MainCanvas;     // Assign before execution.

    // Screen position of this UI object.
    private RectTransform thisRectTrans;

    private GameObject hitTarget;
    [SerializeField] Image thisImage;

    // Awake is called when the application begins before Start method.
    // Also, once for each script, Awake method is called only once at first.
    private void Awake()
    {
        thisRectTrans = GetComponent<RectTransform>();
        // Height is stretched to the canvas height so the strip spans the whole screen; MainCanvas
        // must be assigned before Awake runs or this throws.
        thisRectTrans.sizeDelta = new Vector2(thisRectTrans.sizeDelta.x, MainCanvas.GetComponent<RectTransform>().sizeDelta.y);
        // The object survives only in X axis mode, in Panel_Mode with NOP of 3 or 4, and outside
        // assessment mode; in every other case it is destroyed.
        if (!(XAxisBtn.XAxisMode && TitleManager.Shateki_mode == "Panel_Mode" && (!(TitleManager.Shateki_mode == "Panel_Mode") || Num_Of_Panels.NOP == 3 || Num_Of_Panels.NOP == 4) && !AssessmentMode.Assessment))
        {
            // Destroy this object when the X axis mode is not available.
            Destroy(gameObject);
        }
        else
        {
            thisImage.enabled = true;
        }
        hitTarget = null;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    // Move this UI object.
    void Move()
    {
        // Only x tracks the pointer; y and z stay as laid out in the scene.
        transform.position = new Vector3(Input.mousePosition.x, transform.position.y, transform.position.z);
        Ray ray = Camera.main.ScreenPointToRay(GetUIScreenPos(thisRectTrans));
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.GetComponent<Mouse_on_judge>())
            {
                hit.collider.gameObject.GetComponent<Mouse_on_judge>().UniAxisMode_MouseOver();
                // Only the first target hovered is remembered, so exit is sent to that one and not
                // to any later target the ray crosses.
                if (hitTarget == null)
                {
                    hitTarget = hit.collider.gameObject;
                }
            }
            else
            {
                // Exit is sent only when the ray hits a collider without Mouse_on_judge; a ray
                // that hits nothing leaves the last target in its hovered state.
                if (hitTarget != null)
                {
                    hitTarget.GetComponent<Mouse_on_judge>().UniAxisMode_MouseExit();
                    hitTarget = null;
                }
            }
        }
    }
    /// convert UI screen coordinates
    Vector2 GetUIScreenPos(RectTransform rt)
    {
        //// Method returns Screen space position of rectTransform from world space. 
        // Screen_pos -> Center of Target UI object.
        return RectTransformUtility.WorldToScreenPoint(MainCanvas.worldCamera, rt.position);
    }
}
