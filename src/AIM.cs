using UnityEngine;

/// <summary>
/// Pins this object to the pointer on a plane at a fixed depth in front of the camera.
/// </summary>
public class AIM : MonoBehaviour
{
    Vector3 position;
    Vector3 screenToWorldPointPosition;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        //１．取得したマウスのスクリーン上の位置(ベクトル）をposition変数に代入
        position = Input.mousePosition;

        //２．ベクトル（position）のZ軸をカメラから壁までの距離に設定
        position.z = 11.38f;

        //３．壁からの距離を足したスクリーン座標をワールド座標へ変換し、screenToWorldPointPosition変数に代入
        screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(position);

        // このGameObjectの位置にスクリーン座標をワールド座標に変換した位置座標を設定
        transform.position = screenToWorldPointPosition;
    }
}
