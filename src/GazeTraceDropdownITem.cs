/*
 * Colours the last Image under a dropdown item with the colour whose index is a single digit
 * parsed from the item's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class GazeTraceDropdownITem : MonoBehaviour
{
    static Color[] eight_colors = { new UnityEngine.Color(0.0f, 0.0f, 0.0f), new UnityEngine.Color(1.0f, 0.0f, 0.0f), new UnityEngine.Color(1.0f, 1.0f, 0.0f), new UnityEngine.Color(1.0f, 0.0f, 1.0f)
            , new UnityEngine.Color(0.0f, 1.0f, 0.0f), new UnityEngine.Color(0.0f, 1.0f, 1.0f), new UnityEngine.Color(0.0f, 0.0f, 1.0f), new UnityEngine.Color(1.0f, 1.0f, 1.0f) };

    // Start is called before the first frame update
    void Start()
    {
        //ItemSelectDropdownクラスでアイテムにつけた名前を表示する
        Debug.Log("item name:" + name.Split('m')[1].Substring(1, 1));
        // The digit is the second character after the first lowercase 'm'. "Item 2: Yellow" splits
        // to " 2: Yellow", which gives 2; only the indexes 0 to 7 fit the table.
        int eight_color_num = int.Parse(name.Split('m')[1].Substring(1,1));
        var imgs = GetComponentsInChildren<Image>();
        Debug.Log("item image length: " + imgs.Length.ToString());
        imgs[imgs.Length - 1].color = eight_colors[eight_color_num];

    }

}
