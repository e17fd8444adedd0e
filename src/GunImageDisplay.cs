/*
 * Shows the sprite for the selected gun and keeps it in step with Option_Manager.Gun_Se. Start
 * sets the sprite once. Update compares Gun_Se with the last value it saw, held in debugInt, so
 * the sprite is reassigned only when the selection changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunImageDisplay : MonoBehaviour
{
    //画像の配列
    public Sprite[] GunsImage;

    private Image thisImage;

    private int debugInt;

    // Start is called before the first frame update
    void Start()
    {
        //Imagesのカラーの参照
        thisImage = GetComponent<Image>();

        //選択中の銃に対応したImageを読み込むようにする
        switch (Option_Manager.Gun_Se)
        {
            // GunsImage needs at least four sprites; values outside 0 to 3 keep the current
            // sprite.
            case 0:
                thisImage.sprite = GunsImage[0];
                break;
            case 1:
                thisImage.sprite = GunsImage[1];
                break;
            case 2:
                thisImage.sprite = GunsImage[2];
                break;
            case 3:
                thisImage.sprite = GunsImage[3];
                break;
            default:

                break;
        }
        debugInt = Option_Manager.Gun_Se;
    }

    // Update is called once per frame
    void Update()
    {
        if(debugInt != Option_Manager.Gun_Se)
        {
            switch (Option_Manager.Gun_Se)
            {
                case 0:
                    thisImage.sprite = GunsImage[0];
                    break;
                case 1:
                    thisImage.sprite = GunsImage[1];
                    break;
                case 2:
                    thisImage.sprite = GunsImage[2];
                    break;
                case 3:
                    thisImage.sprite = GunsImage[3];
                    break;
                default:

                    break;
            }
            // The cache updates even for values outside 0 to 3, so such a value is not rechecked
            // every frame.
            debugInt = Option_Manager.Gun_Se;
        }
    }
}
