using UnityEngine;

public class DwellTimeAndGazeDistance : MonoBehaviour
{
    [SerializeField]
    private RectTransform thisRect;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Places this UI element at the on-screen position of a world object, at unit scale.
    /// </summary>
    public void TransformChange(Transform target)
    {
        thisRect.position = RectTransformUtility.WorldToScreenPoint(Camera.main, target.position);
        thisRect.localScale = new Vector3(1, 1, 1);
    }
}
