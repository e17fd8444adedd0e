using UnityEngine;

public class Target_fpscontroller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This applies to the whole application, not just this scene, and is ignored while vSync
        // is on.
        Application.targetFrameRate = 30;
    }
}
