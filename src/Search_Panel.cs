/*
 * Counts or drops colliders in a fixed box above this object, one job in each frame that a static
 * flag is raised. Other code sets Search, Search_Next or Drop15Panels_bool, and Update runs the
 * matching routine. The counting routines write their result into static fields of Drop_Btn or
 * New_Drop_Arrow, then Update resets the count and clears the flag.
 */
using UnityEngine;

public class Search_Panel : MonoBehaviour
{
    public static bool Search;
    public static bool Search_Next; //次のマーカー枚数を調べる、検索ようの変数
    public static bool Drop15Panels_bool;

    int count;

    int variable;

    /// <summary>
    /// Half extents for OverlapBox, so the box checked is 20 by 8 by 1 units.
    /// </summary>
    Vector3 searchArea;
    Vector3 this_position;

    float radius;

    bool oneShot_bool; //１回だけ実行(15枚全消しスペース十字うち抜きボールゲット用)

    DisplayImage displayImage;
    // Start is called before the first frame update
    void Start()
    {
        //OverlapBoxは、箱状の判定を取る
        //判定する箱の大きさ
        searchArea = new Vector3(10f, 4f, 0.5f);

        // Captured once here, so moving the object after Start does not move the box.
        this_position = transform.position; //初期位置

        this_position.y += 5.6f;

        Search = false;
        Search_Next = false;
        Drop15Panels_bool = false;

        oneShot_bool = false;

        if (Option_Manager.Panel_num == 1) //15枚モード
        {
            // The count starts below zero, so in this mode 17 colliders in the box give 15. A
            // Panel_num not listed here leaves variable at 0.
            variable = -2;
        }
        else if (Option_Manager.Panel_num == 2) //9枚モード
        {
            variable = -1;
        }
        else if (Option_Manager.Panel_num == 3 || Option_Manager.Panel_num ==4) //ほかの枚数のモード
        {
            variable = 0;
        }

        count = variable; //ここで初期値が決定します！

        radius = 5f;

        displayImage = GameObject.Find("Allmanege").GetComponent<DisplayImage>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Search)
        {
            Search_panel(); //パネルの数を調べる
            // Without this reset, the next search would start from the previous total.
            count = variable; //countの値のリセット
            Search = false;
        }

        if (Search_Next)
        {
            Search_Panel_for_Next();
            count = variable; //countの値のリセット
            Search_Next = false;
        }

        
        // oneShot_bool makes the drop run at most once for this component, and later requests are
        // ignored.
        if (Drop15Panels_bool && !oneShot_bool)
        {
            DropPanels();
            oneShot_bool = true; //１回しか実行しない
            Drop15Panels_bool = false;

            //15枚消し、便利かつお得情報のリスポーン
            displayImage.RespawnImage();
        }
    }

    void Search_panel()
    {
        Collider[] col = Physics.OverlapBox(this_position, searchArea);

        foreach (var hit in col)
        {
            count++;
        }

        // Added to the existing value rather than replacing it.
        Drop_Btn.Panel_Count_for_Next += count;
    }

    void Search_Panel_for_Next()
    {
        Collider[] col = Physics.OverlapBox(this_position, searchArea);

        foreach (var hit in col)
        {
            Debug.Log(hit.gameObject.name);

            count++;

            DebugText.DebugString_Check_ColliderName = hit.gameObject.name;
        }

        // Check_finish is raised only after Panel_Num has been updated.
        New_Drop_Arrow.Panel_Num += count;

        New_Drop_Arrow.Check_finish = true;
    }

    void DropPanels()
    {
        Collider[] col = Physics.OverlapBox(this_position, searchArea);

        foreach (var hit in col)
        {
            // Only colliders tagged target are dropped, and each must carry OnlyAssessment.
            if (hit.tag == "target")
            {
                hit.gameObject.GetComponent<OnlyAssessment>().Drop();
            }
        }
    }
}
