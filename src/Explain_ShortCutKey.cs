/*
 * Opens and closes the shortcut help canvas with P or the two buttons. Time.timeScale is set to 0
 * while the canvas is open and back to 1 when it closes.
 */
using UnityEngine;

public class Explain_ShortCutKey : MonoBehaviour
{
    [SerializeField]
    private Canvas ShortcutMenu;

    public AudioSource SE;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            //操作方法の決定を押すのと同時にCanvasを消すための処理。
            if (TitleManager.IsFocused == false)
            {
                // Reached only while TitleManager.IsFocused is false. The canvas's current state
                // decides whether this press pauses or resumes the game.
                if (ShortcutMenu.enabled == true)
                {
                    ShortcutMenu.enabled = false;
                    SE.Play();
                    Time.timeScale = 1f;
                }
                else
                {
                    ShortcutMenu.enabled = true;
                    SE.Play();
                    Time.timeScale = 0f;
                }
            }
        }
    }

    public void Btn_Clicked()
    {
        ShortcutMenu.enabled = true;
        SE.Play();
        Time.timeScale = 0f;
    }

    public void Back_Btn_Clicked()
    {
        ShortcutMenu.enabled = false;
        SE.Play();
        Time.timeScale = 1f;
    }
}
