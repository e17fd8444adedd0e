using UnityEngine;

/// <summary>
/// Gives a fixed forward push to objects handed to it.
/// </summary>
public class InsightMode : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    }

    //Rigidbodyどうしの動きを制御
    public void AddForce(GameObject gameObject)
    {
        //リジッドボディコンポーネントを取得
        Rigidbody rb = gameObject.GetComponent<Rigidbody>();

        //指定した方向に力を加える
        rb.AddForce(0, 0, 5, ForceMode.Impulse);
    }
}
