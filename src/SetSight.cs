/*
 * Places a sight object and sizes its frame image for the current game mode. When the mode is
 * Panel_Mode, Start scales the frame by the panel count. SetSightObject is called with a position:
 * in Default mode it snaps the height to one of three rows, and otherwise it follows the position
 * directly. ResetPos moves the sight to a fixed spot.
 */
using UnityEngine;

public class SetSight : MonoBehaviour
{
    //フレームイメージのスケールの倍率
    const float FRAMEBUFF_15PANELS = 1f;
    /// <summary>
    /// Frame scale factors, each applied to all three axes of frameImage_transform.
    /// </summary>
    const float FRAMEBUFF_9PANELS = 1.286f;
    const float FRAMEBUFF_4PANELS = 2f;
    const float FRAMEBUFF_3PANELS = 2f;
    const float FRAMEBUFF_2PANELS = 3.057f;

    float upPosY;
    float middlePosY;
    float downPosY;

    float posZ;

    Vector3 resetPos;

    Material childMaterial;

    [SerializeField] Transform frameImage_transform;

    // Start is called before the first frame update
    void Start()
    {
        upPosY = 5f;
        middlePosY = 1f;
        downPosY = -3f;

        posZ = -0.5f;

        // Position used by ResetPos, 50 units toward negative z.
        resetPos = new Vector3(0f, 0f, -50f);

        if (TitleManager.Shateki_mode == "Panel_Mode")
        {
            transform.localScale = new Vector3(0.035f, 0.035f, 0.035f);

            switch (Num_Of_Panels.NOP)
            {
                case 0:
                    transform.localScale = new Vector3(0.035f, 0.035f, 0.035f);
                    frameImage_transform.localScale = new Vector3(FRAMEBUFF_15PANELS, FRAMEBUFF_15PANELS, FRAMEBUFF_15PANELS);
                    Debug.Log("ScaleChange");
                    break;
                case 1:
                    frameImage_transform.localScale = new Vector3(FRAMEBUFF_9PANELS, FRAMEBUFF_9PANELS, FRAMEBUFF_9PANELS);
                    break;
                case 2:
                    frameImage_transform.localScale = new Vector3(FRAMEBUFF_4PANELS, FRAMEBUFF_4PANELS, FRAMEBUFF_4PANELS);
                    break;
                case 3:
                    frameImage_transform.localScale = new Vector3(FRAMEBUFF_3PANELS, FRAMEBUFF_3PANELS, FRAMEBUFF_3PANELS);
                    break;
                case 4:
                    frameImage_transform.localScale = new Vector3(FRAMEBUFF_2PANELS, FRAMEBUFF_2PANELS, FRAMEBUFF_2PANELS);
                    break;
                // A NOP value not listed here leaves the frame at its existing scale.
                default:
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetSightObject(Vector3 v)
    {
        if(TitleManager.Shateki_mode == "Default")
        {
            // Rows by height: v.y of 4 or more gives 5, 0 up to 4 gives 1, and anything below 0
            // gives -3. For example, v.y of 2.5 places the sight at y 1 while x is kept.
            if (v.y >= 4.0f)
            {
                transform.position = new Vector3(v.x, upPosY, posZ);

            }
            else if (v.y < 4.0f && v.y >= 0.0f) //0mmから1400mmまでが、標的の並びうる数値
            {
                transform.position = new Vector3(v.x, middlePosY, posZ);
            }
            else //0より小さい時はここ（４枚モード用）
            {
                transform.position = new Vector3(v.x, downPosY, posZ);
            }
        }
        else
        {
            // Outside Default mode the sight follows both x and y, at a fixed z.
            transform.position = new Vector3(v.x, v.y, -0.095f);
        }
        
    }

    public void ResetPos()
    {
        transform.position = resetPos;
    }
}
