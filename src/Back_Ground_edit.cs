/*
 * Applies the background chosen in Back_Ground_Color_Drop once, when the scene starts. Values 1 to
 * 3 hide both stall objects, show both background objects and put the matching sprite Back1 to
 * Back3 on both background images. Any other value, 0 included, leaves the objects as they were
 * set in the editor.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Back_Ground_edit : MonoBehaviour
{
    [SerializeField] GameObject yataiObj;
    [SerializeField] GameObject backgroundObj;
    [SerializeField] GameObject backgroundImage_obj;
    [SerializeField] GameObject yataiObj_YOURIMAGES;
    [SerializeField] GameObject backgroundObj_YOURIMAGES;
    [SerializeField] GameObject backgroundImage_YOURIMAGES_obj;

    public Sprite Back0;
    public Sprite Back1;
    public Sprite Back2;
    public Sprite Back3;

    public static string path;
    WWW www;
    FileInfo[] info;

    Sprite sprite;
    Texture2D texture;

    Material thisMaterial;
    // Start is called before the first frame update
    void Start()
    {
        // Every case sets the normal object and its YOURIMAGES copy together, so both layouts
        // always show the same background.
        switch (Back_Ground_Color_Drop.Back_Ground)
        {
            // Example: Back_Ground 2 hides both stalls and shows Back2 on both Image components.
            case 1:
                yataiObj.SetActive(false);
                yataiObj_YOURIMAGES.SetActive(false);
                backgroundObj.SetActive(true);
                backgroundObj_YOURIMAGES.SetActive(true);
                backgroundImage_obj.GetComponent<Image>().sprite = Back1;
                backgroundImage_YOURIMAGES_obj.GetComponent<Image>().sprite = Back1;
                break;
            case 2:
                yataiObj.SetActive(false);
                yataiObj_YOURIMAGES.SetActive(false);
                backgroundObj.SetActive(true);
                backgroundObj_YOURIMAGES.SetActive(true);
                backgroundImage_obj.GetComponent<Image>().sprite = Back2;
                backgroundImage_YOURIMAGES_obj.GetComponent<Image>().sprite = Back2;
                break;
            case 3:
                yataiObj.SetActive(false);
                yataiObj_YOURIMAGES.SetActive(false);
                backgroundObj.SetActive(true);
                backgroundObj_YOURIMAGES.SetActive(true);
                backgroundImage_obj.GetComponent<Image>().sprite = Back3;
                backgroundImage_YOURIMAGES_obj.GetComponent<Image>().sprite = Back3;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
