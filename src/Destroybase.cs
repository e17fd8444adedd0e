using UnityEngine;

public class Destroybase : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Counts only objects tagged "target" toward the shared tally, but removes anything that
    /// reaches this base.
    /// </summary>
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "target")
        {
            shateki_manege.tage_count++;
            Destroy(coll.gameObject);
        }
        Destroy(coll.gameObject);
    }
}
