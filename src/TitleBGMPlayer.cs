/*
 * Plays or pauses the title music to match BGMBtn.BGMPlay. Start applies the current flag, and
 * Update polls the flag and reapplies it only when it changes.
 */
using UnityEngine;

/// <summary>
/// タイトルのBGMのプレイヤー
/// </summary>
public class TitleBGMPlayer : MonoBehaviour
{
    private AudioSource thisAudioSource;    //オーディオソース
    [SerializeField] private bool bgmPlay_bool; //BGMプレイフラグ

	void Start ()
    {
        this.thisAudioSource = GetComponent<AudioSource>(); //コンポーネント取得
        this.bgmPlay_bool = BGMBtn.BGMPlay;  //BGMのオンオフフラグ取得
        this.UpdateBGMPlayer();
	}
	
	void Update ()
    {
        if(this.bgmPlay_bool != BGMBtn.BGMPlay)
        {
            UpdateBGMPlayer();
            this.bgmPlay_bool = BGMBtn.BGMPlay;
        }
	}

    private void UpdateBGMPlayer()
    {
        if (BGMBtn.BGMPlay)
        {
            thisAudioSource.Play();
        }
        else
        {
            thisAudioSource.Pause();
        }
    }
}
