/*
 * Blinks the text while StaticVariableField.GazeTraceRunning is true and hides it once when
 * tracing stops. Each cycle lasts a little over 2 s. The text is opaque dark grey for the first
 * 0.5 s, then alpha falls by 1 per second, reaching 0 near 1.5 s, and stays clear until time
 * wraps.
 */
using UnityEngine;
using UnityEngine.UI;

public class Flashing_Text : MonoBehaviour
{
    float time;
    float fade_time;
    float color_alfa;
    private const float INTERVAL = 2f;

    bool one;
    bool only_one_through;

    Text this_text;

    bool sceneJudge;

    // Start is called before the first frame update
    void Start()
    {
        
        time = 0;
        color_alfa = 1;
        one = false;
        only_one_through = false;
        this_text = GetComponent<Text>();
        sceneJudge = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (StaticVariableField.GazeTraceRunning)
        {
            if (only_one_through)
            {
                only_one_through = false;
            }

            if (time <= INTERVAL)
            {
                time += Time.deltaTime;

            }
            else if (time > INTERVAL)
                {
                    time = 0;
                    color_alfa = 1;
                }

            // one makes the opaque color be set once per cycle rather than every frame.
            if (time < 0.5f && !one)
            {
                this_text.color = new Color(0.2f, 0.2f, 0.2f, 1);
                one = true;
            }
            else
            {
                if (time >= 0.5f && color_alfa > 0)
                {
                    color_alfa -= Time.deltaTime;
                    this_text.color = new Color(0.2f, 0.2f, 0.2f, color_alfa);
                    one = false;
                }
            }
        }
        else if (!StaticVariableField.GazeTraceRunning && !only_one_through)
            {
                // only_one_through makes this hide run once per stop; the next frame with tracing
                // on clears it.
                this_text.color = new Color(0.2f, 0.2f, 0.2f, 0);
                time = 0;
                color_alfa = 1;

                one = false;
                only_one_through = true;
            }



    }
}
