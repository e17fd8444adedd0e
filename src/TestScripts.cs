/*
 * Pushes each rigidbody in rb_list back along the negated matching vector in vec3_list while a
 * trigger is occupied. It drops a rigidbody from rb_list when its collider leaves the trigger. It
 * also zeroes the velocity of any body that collides with this object. The two lists are paired by
 * index: entry cnt of one goes with entry cnt of the other.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 
/// Clothコンポーネントを持つオブジェクトにCopy&Pasteすると動く
/// 
/// CapsuleCollider
/// 
/// Colliderにイベントドリブンなスクリプトを付属させるだけ
/// 
/// </summary>
public class TestScripts : MonoBehaviour
{
    [SerializeField] private float ADDFORCE = -10;
    [SerializeField] private int DEBUFF_POWER = 600;
    Cloth cloth;
    [SerializeField] private List<CapsuleCollider> capsuleColliders_list;
    [SerializeField] private float LIMIT;
    List<Rigidbody> rb_list;
    List<Vector3> vec3_list;

    // Start is called before the first frame update
    void Start()
    {
        rb_list = new List<Rigidbody>();
        vec3_list = new List<Vector3>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {
        //velocityの値を絶対値の範囲内に収める
        int cnt = 0;
        foreach (Rigidbody rb in rb_list)
        {
            // For example, with LIMIT 0.5, a body moving straight along z has a normalized z of 1,
            // which exceeds the limit, so it is dropped; bodies at or under the limit get
            // DEBUFF_POWER, 600 by default, times the negated vector.
            if (rb.velocity.normalized.z <= LIMIT)
            {
                rb.AddForce(DEBUFF_POWER * -vec3_list[cnt]);
            }
            else
            {
                rb_list.Remove(rb);
                // The loop stops right after a removal, so enumeration does not continue over the
                // changed list.
                break;
            }
            cnt++;
        }

        Debug.Log("Stay");
    }
    void OnTriggerExit(Collider other)
    {
        Rigidbody rb_out = other.gameObject.GetComponentInParent<Rigidbody>();
        Debug.Log("rb_Exit : " + rb_out.gameObject.name);
        foreach(Rigidbody rb in rb_list)
        {
            if(rb == rb_out)
            {
                rb_list.Remove(rb);
                Debug.Log("rb_Exit : " + rb_out.gameObject.name);
                Debug.Log("rb_list : " + rb.gameObject.name);
                break;
            }
        }

    }

    void OnCollisionEnter(Collision collision)
    {
        // The other object must have a Rigidbody on its own GameObject.
        collision.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Debug.Log("Collider Enter." );


    }

}
