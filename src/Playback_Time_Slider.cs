/*
 * Edits the replay length in Option_Manager.Playback_time through a slider and up/down buttons,
 * keeping the slider, the shared value, the "Setting_pt" save entry and the label such as "30s" in
 * step. Start sets the bounds (3 to 180) and the step of 10, so the buttons rely on Start having
 * run. Update makes the slider interactive only while playback is on, and while it is on it turns
 * the label green when the time is at or past a bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Playback_Time_Slider : MonoBehaviour
{
	
	public Slider Playback_time_Slider;//スライダーに対応
	public GameObject Playback_Time;//複製のもとになるText

    [SerializeField]private Text playbackTime_txt;//スライダーの隣に表示する時間を操作する
    [SerializeField]private AudioSource selectSE;

    private float Playback_min;//最小
    private float Playback_max;  //最大


    private float change_Value;


    private const float ROUND_NUM = 1f;

    void Start()
    {
		Playback_time_Slider.value=Option_Manager.Playback_time;
		playbackTime_txt.text=Playback_time_Slider.value.ToString("N0")+"s";
        Playback_min=3.00f;
        Playback_max=180.0f;
        change_Value=10.0f;

        

    }

	void Update () 
	{
        if(StaticVariableField.PlaybackEnabled==true)
        {
            Playback_time_Slider.interactable=true;
           

            if(Option_Manager.Playback_time < Playback_max && Option_Manager.Playback_time > Playback_min)
            {
                playbackTime_txt.color=new Color(1f,1f,1f);
            }
            else
            {
                playbackTime_txt.color=new Color(0f,1f,0f);
            }
            
        }
        else if (StaticVariableField.PlaybackEnabled==false)
        {
            Playback_time_Slider.interactable=false;
        }
        

	}

	/// <summary>
	/// Steps by 10 above 10 seconds and by 1 at or below 10, so 30 becomes 20 and 10 becomes 9. At
	/// exactly the minimum nothing changes, and a value below it is only raised to the minimum
	/// without saving.
	/// </summary>
	public void Playback_Time_Down()
	{


		if(Option_Manager.Playback_time>Playback_min)
		{
            if(Option_Manager.Playback_time>10.0f)
            {
                Playback_time_Slider.value -= change_Value;
			    Option_Manager.Playback_time -= change_Value;
            }
            else
            {
                    Playback_time_Slider.value -=1.0f;
			    Option_Manager.Playback_time-=1.0f;
            }
			
            selectSE.Play();
            BayatGames.SaveGameFree.SaveGame.Save<float>("Setting_pt",Option_Manager.Playback_time);
            playbackTime_txt.text=Playback_time_Slider.value.ToString("N0")+"s";
            Debug.Log("Playback Time : "+Option_Manager.Playback_time);
		}
		else if(Option_Manager.Playback_time<Playback_min)//minを下回ったらmin秒にする
		{
			Option_Manager.Playback_time=Playback_min;
		}
	}

	/// <summary>
	/// Steps by 10 above 9 seconds and by 1 up to 9, so 9 becomes 10 and then 20. A value above the
	/// maximum is only lowered to it without saving.
	/// </summary>
	public void Playback_Time_Up()
	{


		if(Option_Manager.Playback_time<Playback_max)
		{
            if(Option_Manager.Playback_time>9.0f)
            {
			Playback_time_Slider.value += change_Value;
			Option_Manager.Playback_time+=change_Value;
            }
            else
            {
			    Playback_time_Slider.value +=1.0f;
			    Option_Manager.Playback_time+=1.0f;
            }
			
            selectSE.Play();
            BayatGames.SaveGameFree.SaveGame.Save<float>("Setting_pt",Option_Manager.Playback_time);
            playbackTime_txt.text=Playback_time_Slider.value.ToString("N0")+"s";
            Debug.Log("Playback Time : "+Option_Manager.Playback_time);
		}
		else if(Option_Manager.Playback_time>Playback_max)//maxを上回ったらmax秒にする
		{
			Option_Manager.Playback_time=Playback_max;
		}

	}

    /// <summary>
    /// Slider callback: truncates the value to a whole multiple of ROUND_NUM, so 12.7 becomes 12,
    /// then stores, saves and displays it.
    /// </summary>
    public void ValueChanged()
    {
        var roundValue = Round();
        Playback_time_Slider.value=roundValue;
		Option_Manager.Playback_time=(float)roundValue;
        

            BayatGames.SaveGameFree.SaveGame.Save<float>("Setting_pt",Option_Manager.Playback_time);
            playbackTime_txt.text=Playback_time_Slider.value.ToString("N0")+"s";
    }

	public void LoadData()//ロード画面の「Playback」を押したときだけ呼ばれる
	{
		var hensu=Option_Manager.Playback_time;

        BayatGames.SaveGameFree.SaveGame.Save<float>("Setting_pt",Option_Manager.Playback_time);
		Playback_time_Slider.value=hensu;
		playbackTime_txt.text=Playback_time_Slider.value.ToString("N0")+"s";
	}

    private float Round()
	{
		return (int)(Playback_time_Slider.value / ROUND_NUM) * ROUND_NUM;
	}
}
