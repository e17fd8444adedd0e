using UnityEngine;

public class Bonus_Audio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // With music turned off the bonus stage source is disabled, so it plays nothing.
        if (!BGMBtn.BGMPlay)
        {
            this.gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
