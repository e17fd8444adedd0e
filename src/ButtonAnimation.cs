using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonAnimation : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // Both the animator and this component start disabled, but pointer events still reach it
        // and set the Animator bool.
        anim.enabled = false;
        this.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerEnter(PointerEventData eventData) // マウスオーバー　+ PointerEnter イベント
    {
        Debug.Log("Mouse Enter.");
        anim.SetBool("OverMouse", true);
    }

    public void OnPointerExit(PointerEventData eventData) // マウスが出た + PointerExit イベント
    {
        Debug.Log("Mouse Exit.");
        anim.SetBool("OverMouse", false);
    }
}
