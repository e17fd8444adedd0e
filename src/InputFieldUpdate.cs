using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InputFieldUpdate : MonoBehaviour
{
    //InputFieldが付いているオブジェクトもしくは子要素が格納されているリスト
    private List<GameObject> allInputField;

    //inputFieldのtextの情報が格納されているリスト
    private List<Text> allInputFieldText;

    // Awake is called when the script instance is being loaded
    void Awake()
    {
        //inputField付きのオブジェクトが格納されるリスト
        allInputField = new List<GameObject>();

        //inputFieldのtextが格納されるリスト
        allInputFieldText = new List<Text>();

        //すべての子要素を取る
        Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();

        //子要素をすべて確認して、InpoutFieldがコンポーネントされてたら
        foreach (Transform child in allChildren)
        {
            // Includes this object itself, since GetComponentsInChildren returns the root's own
            // Transform too.
            if (child.GetComponent(typeof(InputField)) != null)
            {
                //コンポーネント付き子要素のGameObjectを格納
                allInputField.Add(child.gameObject);
            }
        }

        for (int i = 0; i < allInputField.Count; i++)
        {
            // Each input field needs a direct child named "Text" that has a Text component, or
            // this line throws during Awake.
            allInputFieldText.Add(allInputField[i].transform.Find("Text").gameObject.GetComponent<Text>());
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    //inputFieldTextを更新する処理のメソッド
    public void TextUpdate()
    {
        //inputFieldの名前と、中のスクリプト(InputField)を取得
        for (int i = 0; i < allInputFieldText.Count; i++)
        {
            //InputFieldの文字が格納されているTextの情報を更新する
            allInputFieldText[i].FontTextureChanged();
        }
    }
}
