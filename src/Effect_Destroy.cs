using UnityEngine;

/// <summary>
/// Removes its object five seconds after it starts.
/// </summary>
public class Effect_Destroy : MonoBehaviour
{
    float timer;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(timer >= 5f)
        {
            Destroy(gameObject);
        }
    }
}
