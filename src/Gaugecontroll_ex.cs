/*
 * Same 2-second fill and reset as Gaugecontroll, driven by shateki_manege.Gauge_seeflg, but this
 * gauge stays where it is placed instead of following the mouse.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gaugecontroll_ex : MonoBehaviour
{
    public Image Seegauge;
    public float seetimer;
    public Vector3 mposition;

    // Start is called before the first frame update
    void Start()
    {
        seetimer = 0;
        
    }
   
    // Update is called once per frame
    void Update()
    {
        if (shateki_manege.Gauge_seeflg == true)
        {
            mposition = Input.mousePosition;
            mposition.z = 10.0f;
            
            seetimer = seetimer + Time.deltaTime;
            // For example, 0.5 s of looking gives a quarter-filled gauge.
            GetComponent<Image>().fillAmount = seetimer / 2;
        }
        else if(shateki_manege.Gauge_seeflg == false)
        {
            seetimer = 0;
            GetComponent<Image>().fillAmount = 0;
        }
   
    }
}
