using UnityEngine;

public class DontDestroy_Checker : MonoBehaviour
{

    /// <summary>
    /// Only assigned in the Inspector; no method here reads it.
    /// </summary>
    public GameObject Exe_Awaker;
    void Awake()
    {




    }

    // Start is called before the first frame update
    void Start()
    {




    }
    // Update is called once per frame
    void Update()
    {


    }
}
