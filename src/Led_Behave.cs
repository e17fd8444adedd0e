/*
 * Destroys its own GameObject three seconds after it starts. Until then, whenever ledflg is true,
 * ledtime counts up, and both are reset once more than one second has passed.
 */
using UnityEngine;
using System.IO.Ports;

public class Led_Behave : MonoBehaviour {

    GameObject serialobj;

    public string Offled = "0";
    public bool ledflg;
    public float ledtime;

    float time;
    // Use this for initialization
    void Start ()
    {

        ledflg = false;
        ledtime = 0;
        time = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {

        // Lifetime of the object, compared against 3 below.
        time += Time.deltaTime;


        //３秒後に消す
        if (time >= 3)
        {
            Destroy(gameObject);
        }

       // ***銃射時点灯システム***

        if (ledflg == true)
        {
            ledtime += Time.deltaTime;

            if (ledtime > 1)
            {
                ledflg = false;
                ledtime = 0;
            }
        }
       
    }


    void OnCollisionEnter(Collision coll)
    {

  

    }

   

    void OnApplicationQuit()
    {
        Debug.Log("Appli end");
    }
 


}
