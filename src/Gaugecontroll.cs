/*
 * While shateki_manege.Gauge_seeflg is true, moves this gauge to the mouse and fills it over 2 s.
 * When the flag is false, the gauge empties at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gaugecontroll : MonoBehaviour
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
            GetComponent<RectTransform>().position = mposition;

            seetimer = seetimer + Time.deltaTime;
            // Dividing by 2 makes 1 s give 0.5; Unity clamps fillAmount above 1 to full.
            GetComponent<Image>().fillAmount = seetimer / 2;
        }
        else if(shateki_manege.Gauge_seeflg == false)
        {
            seetimer = 0;
            GetComponent<Image>().fillAmount = 0;
        }
   
    }
}
