/*
 * Shows an on or off sprite on each thumbnail button, based on a flag saved for its panel number.
 * Clicking a button flips both the sprite and the saved flag. Button i uses panel_nums[i], so at
 * most six buttons may be assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

public class Thumbnail_Manager : MonoBehaviour
{
    private string[] panel_nums = { "1", "2", "3", "4", "9", "15" };

    public const string THUMBNAIL_FLAGS = "thumbnail_";

    [SerializeField] Button[] thumbnail_buttons;

    [SerializeField] Sprite on_image;

    [SerializeField] Sprite off_image;

    private void Start()
    {
        for (int i = 0; i < thumbnail_buttons.Length; i++)
        {
            Image img = thumbnail_buttons[i].gameObject.GetComponent<Image>();

            // These are copied into locals so that each listener keeps its own panel number and
            // image.
            string st = panel_nums[i];
            thumbnail_buttons[i].onClick.AddListener(() =>
            {
                thumbnail_OnClick(st, img);
            });

            // The key is the prefix plus the panel number, such as thumbnail_9, and a missing key
            // loads as off.
            bool flag = SaveGame.Load<bool>(THUMBNAIL_FLAGS + panel_nums[i], false);

            if (flag == false)
            {
                img.sprite = off_image;
            }
            else
            {
                img.sprite = on_image;
            }

        }
    }

    /// <summary> サムネイルボタンがクリックされた時 </summary>
    /// <param name="num"> パネルナンバー </param>
    public void thumbnail_OnClick(string num, Image img)
    {
        // The sprite on screen, not the saved flag, decides which way the toggle goes.
        if (img.sprite != on_image)
        {
            // 表示を on に
            img.sprite = on_image;
            // セーブデータにon（true）を登録
            SaveGame.Save<bool>(THUMBNAIL_FLAGS + num, true);
        }
        else
        {
            // 表示を off に
            img.sprite = off_image;
            // セーブデータにoff（false）を登録
            SaveGame.Save<bool>(THUMBNAIL_FLAGS + num, false);
        }
    }


}
