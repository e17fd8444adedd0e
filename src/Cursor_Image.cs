using UnityEngine;

public class Cursor_Image : MonoBehaviour
{


    public Texture2D Cursor_image;
    Vector2 hotspot;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Screen縦: " + Screen.height.ToString() );
        Debug.Log("Screen横: " + Screen.width.ToString() );

        // Hotspot 64,64 places the click point at pixel (64,64) of the texture, so the image must
        // be large enough for that point to fall inside it.
        hotspot = new Vector2(64, 64);

        // ForceSoftware draws the cursor in software, so a texture larger than the hardware cursor
        // limit still shows.
        Cursor.SetCursor(Cursor_image, hotspot, CursorMode.ForceSoftware);


    }

    // Update is called once per frame
    void Update()
    {

    }
}
