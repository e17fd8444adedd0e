/*
 * Shows the assessment label and hides the OS cursor only when assessment mode is on and the title
 * screen chose Panel_Mode. In every mode, M toggles cursor visibility and plays a select sound.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour
{
    [SerializeField]
    private GameObject AssessmentText;

    [SerializeField]
    private AudioSource select_se;

    // Start is called before the first frame update
    void Start()
    {
        AssessmentText.SetActive(false);

        // The label is hidden first, so both early returns leave it off.
        if (AssessmentMode.Assessment == false)
        {
            return;
        }
        if (TitleManager.Shateki_mode != "Panel_Mode")
        {
            return;
        }

        Cursor.visible = false;
        AssessmentText.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            select_se.Play();
            if (Cursor.visible == true)
            {
                Cursor.visible = false;
            }
            else
            {
                Cursor.visible = true;
            }
        }
    }
}
