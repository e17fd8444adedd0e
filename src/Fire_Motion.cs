/*
 * Plays the "Fire" animation once each time another script sets the static Fire flag, which Update
 * polls every frame and then clears, so several sets within one frame give a single play.
 */
using UnityEngine;

/// <summary>
/// 銃の発射アニメーション。Fire が立つたびに一回再生してフラグを下ろす。
/// </summary>
public class Fire_Motion : MonoBehaviour
{
    public static bool Fire;
    Animation anim;

    void Start()
    {
        Fire = false;
        anim = this.gameObject.GetComponent<Animation>();
    }

    void Update()
    {
        if (Fire)
        {
            anim.Play("Fire");
            Fire = false;
        }
    }
}
