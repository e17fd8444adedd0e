/*
 * Drives six buttons that choose how many panels are used. It keeps three things in step: the
 * shared setting Option_Manager.Panel_num, its saved copy under the key "Setting_pn", and the look
 * of the buttons. Panel_num runs against the button counts: 0 is the 15 button, 1 the 9, 2 the 4,
 * 3 the 3, 4 the 2 and 5 the 1. Start restores the look from Panel_num, the Press_Num methods
 * handle clicks and also tell the image selector and MakeSCVForUseImage about the choice, and
 * LoadData applies a count passed in by other code without those extra calls.
 */
using UnityEngine;
using BayatGames.SaveGameFree;
using UnityEngine.UI;

/// <summary>
/// The clicks need an AudioSource on this same GameObject, a SelectImageBtn at the path used in
/// Start, and a MakeSCVForUseImage somewhere in the scene. If any of these is missing, the lookup
/// gives null and the click method throws partway through.
/// </summary>
public class Num_Of_Panels : MonoBehaviour {
	
	/// <summary>
	/// Mirror of Option_Manager.Panel_num for other code to read. It is copied in Start and
	/// refreshed in Update, so after a press or LoadData it can lag behind Panel_num until the next
	/// frame.
	/// </summary>
	public static int NOP;

	/// <summary>
	/// NOP の値の名前。One が15枚、Two が9枚、Three が4枚、Four が3枚、Five が2枚、Six が1枚。
	/// </summary>
	public enum Num_Panels { One, Two, Three, Four, Five, Six }
	/// <summary>
	/// Set in the Inspector, one per choice. The digits are the panel counts, not Panel_num values.
	/// Each object needs an Image and a RectTransform, because every restyle below reads both.
	/// </summary>
	public GameObject num_1, num_2, num_3, num_4, num_9, num_15;
	/// <summary>
	/// Played only by the Press_Num methods; Start and LoadData restyle the buttons silently.
	/// </summary>
	public AudioClip SE;

	/// <summary>
	/// White tint: marks the currently chosen button.
	/// </summary>
	Color default_Color = new Color(1f, 1f, 1f);
	/// <summary>
	/// Half-grey tint: given to every button that is not the current choice, despite the name.
	/// </summary>
	Color On_Color = new Color(0.5f, 0.5f, 0.5f);

	/// <summary>
	/// The chosen button gets big_Width by big_Height and the others get width by height. Start
	/// sets all four to 300, so with these values only the tint marks the choice. They stay 0 until
	/// Start runs, so a restyle called before Start would size the buttons to 0 by 0.
	/// </summary>
	int big_Width;
	int big_Height;
	int width;
	int height;

	/// <summary>
	/// Found once in Start and then used by every Press_Num method; it is null until Start has run.
	/// </summary>
	SelectImageBtn selectImage;

	/// <summary>
	/// Takes NOP from the stored setting, fixes the sizes, finds the image selector, and then, only
	/// when Option_Manager.Played is 0, paints the buttons to match Panel_num.
	/// </summary>
	void Start(){
		NOP = Option_Manager.Panel_num;
		big_Width = 300;
		big_Height = 300;
		width = 300;
		height = 300;

		// GameObject.Find only finds an active object at this exact hierarchy path. If the object
		// is renamed, moved or inactive it returns null, and the GetComponent call then throws, so
		// the rest of Start never runs.
		selectImage = GameObject.Find ("Option_Canvas/Image/Content/BackGround/N_Of_Panels").GetComponent<SelectImageBtn> ();

		// When Played is not 0, Start leaves the buttons as they were set up in the editor.
		if (Option_Manager.Played == 0) {
			// Each case enlarges and whitens the one button for that value and greys the other
			// five. A value outside 0 to 5 matches no case, so nothing is restyled.
			switch (Option_Manager.Panel_num) {
			// Panel_num 0 is the 15-panel choice: num_15 gets the big size and white, and the
			// other five get the normal size and grey.
			case 0:
				num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
				num_1.GetComponent<Image> ().color = On_Color;
				num_2.GetComponent<Image> ().color = On_Color;
				num_3.GetComponent<Image> ().color = On_Color;
				num_4.GetComponent<Image> ().color = On_Color;
				num_9.GetComponent<Image> ().color = On_Color;
				num_15.GetComponent<Image> ().color = default_Color;
				break;
			// Panel_num 1 picks the 9 button.
			case 1:
				num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
				num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_1.GetComponent<Image> ().color = On_Color;
				num_2.GetComponent<Image> ().color = On_Color;
				num_3.GetComponent<Image> ().color = On_Color;
				num_4.GetComponent<Image> ().color = On_Color;
				num_9.GetComponent<Image> ().color = default_Color;
				num_15.GetComponent<Image> ().color = On_Color;
				break;
			// Panel_num 2 picks the 4 button.
			case 2:
				num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
				num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_1.GetComponent<Image> ().color = On_Color;
				num_2.GetComponent<Image> ().color = On_Color;
				num_3.GetComponent<Image> ().color = On_Color;
				num_4.GetComponent<Image> ().color = default_Color;
				num_9.GetComponent<Image> ().color = On_Color;
				num_15.GetComponent<Image> ().color = On_Color;
				break;
			// Panel_num 3 picks the 3 button; this is the one value where the count and the button
			// agree.
			case 3:
				num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
				num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_1.GetComponent<Image> ().color = On_Color;
				num_2.GetComponent<Image> ().color = On_Color;
				num_3.GetComponent<Image> ().color = default_Color;
				num_4.GetComponent<Image> ().color = On_Color;
				num_9.GetComponent<Image> ().color = On_Color;
				num_15.GetComponent<Image> ().color = On_Color;
				break;
			// Panel_num 4 picks the 2 button.
			case 4:
				num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
				num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_1.GetComponent<Image> ().color = On_Color;
				num_2.GetComponent<Image> ().color = default_Color;
				num_3.GetComponent<Image> ().color = On_Color;
				num_4.GetComponent<Image> ().color = On_Color;
				num_9.GetComponent<Image> ().color = On_Color;
				num_15.GetComponent<Image> ().color = On_Color;
				break;
			// Panel_num 5 picks the 1 button.
			case 5:
				num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
				num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
				num_1.GetComponent<Image> ().color = default_Color;
				num_2.GetComponent<Image> ().color = On_Color;
				num_3.GetComponent<Image> ().color = On_Color;
				num_4.GetComponent<Image> ().color = On_Color;
				num_9.GetComponent<Image> ().color = On_Color;
				num_15.GetComponent<Image> ().color = On_Color;
				break;


			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Compares Panel_num with NOP every frame, so any change to Panel_num, from these buttons
		// or from other code, reaches NOP within one frame.
		if (NOP != Option_Manager.Panel_num) {
			NOP = Option_Manager.Panel_num;
		}
	}

	/// <summary>
	/// Click handler for the 1 button. It sets Panel_num to 5, saves it, enlarges and whitens
	/// num_1, greys the rest, plays SE, and passes the choice on to the image selector and
	/// MakeSCVForUseImage. The other five Press_Num methods follow the same steps with their own
	/// value and strings.
	/// </summary>
	public void Press_Num1(){
		Option_Manager.Panel_num = 5;
		// The save comes before any component lookup, so the new value is on disk even if a later
		// step throws.
		SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
		num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
		num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_1.GetComponent<Image> ().color = default_Color;
		num_2.GetComponent<Image> ().color = On_Color;
		num_3.GetComponent<Image> ().color = On_Color;
		num_4.GetComponent<Image> ().color = On_Color;
		num_9.GetComponent<Image> ().color = On_Color;
		num_15.GetComponent<Image> ().color = On_Color;
		// PlayOneShot on this object's AudioSource lets a quick second click overlap the first
		// sound rather than cut it off.
		GetComponent<AudioSource> ().PlayOneShot (SE);
		// SelectImageBtn takes the panel count followed by "Panels"; MakeSCVForUseImage takes
		// its own mode name, the count followed by "Panel".
		selectImage.Clicked ("1Panels");
		// FindObjectOfType searches the scene on every click and returns the first active
		// instance. If there is none, this line throws after the save, restyle and sound have
		// already happened.
		FindObjectOfType<MakeSCVForUseImage> ().Set_ModeName_str = "1Panel";
	}

	/// <summary>
	/// Click handler for the 2 button: Panel_num 4, with "2Panels" sent to the selector and
	/// "2Panel" set as the mode name.
	/// </summary>
	public void Press_Num2(){
		Option_Manager.Panel_num = 4;
		SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
		num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
		num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_1.GetComponent<Image> ().color = On_Color;
		num_2.GetComponent<Image> ().color = default_Color;
		num_3.GetComponent<Image> ().color = On_Color;
		num_4.GetComponent<Image> ().color = On_Color;
		num_9.GetComponent<Image> ().color = On_Color;
		num_15.GetComponent<Image> ().color = On_Color;		
		GetComponent<AudioSource> ().PlayOneShot (SE);
		selectImage.Clicked ("2Panels");
		FindObjectOfType<MakeSCVForUseImage> ().Set_ModeName_str = "2Panel";
	}

	/// <summary>
	/// Click handler for the 3 button: Panel_num 3, with "3Panels" and "3Panel".
	/// </summary>
	public void Press_Num3(){
		Option_Manager.Panel_num = 3;
		SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
		num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
		num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_1.GetComponent<Image> ().color = On_Color;
		num_2.GetComponent<Image> ().color = On_Color;
		num_3.GetComponent<Image> ().color = default_Color;
		num_4.GetComponent<Image> ().color = On_Color;
		num_9.GetComponent<Image> ().color = On_Color;
		num_15.GetComponent<Image> ().color = On_Color;
		GetComponent<AudioSource> ().PlayOneShot (SE);
		selectImage.Clicked ("3Panels");
		FindObjectOfType<MakeSCVForUseImage> ().Set_ModeName_str = "3Panel";
	}

	/// <summary>
	/// Click handler for the 4 button: Panel_num 2, with "4Panels" and "4Panel".
	/// </summary>
	public void Press_Num4(){
		Option_Manager.Panel_num = 2;
		SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
		num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
		num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_1.GetComponent<Image> ().color = On_Color;
		num_2.GetComponent<Image> ().color = On_Color;
		num_3.GetComponent<Image> ().color = On_Color;
		num_4.GetComponent<Image> ().color = default_Color;
		num_9.GetComponent<Image> ().color = On_Color;
		num_15.GetComponent<Image> ().color = On_Color;
		GetComponent<AudioSource> ().PlayOneShot (SE);
		selectImage.Clicked ("4Panels");
		FindObjectOfType<MakeSCVForUseImage> ().Set_ModeName_str = "4Panel";
	}

	/// <summary>
	/// Click handler for the 9 button: Panel_num 1, with "9Panels" and "9Panel".
	/// </summary>
	public void Press_Num9(){
		Option_Manager.Panel_num = 1;
		SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
		num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
		num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_1.GetComponent<Image> ().color = On_Color;
		num_2.GetComponent<Image> ().color = On_Color;
		num_3.GetComponent<Image> ().color = On_Color;
		num_4.GetComponent<Image> ().color = On_Color;
		num_9.GetComponent<Image> ().color = default_Color;
		num_15.GetComponent<Image> ().color = On_Color;
		GetComponent<AudioSource> ().PlayOneShot (SE);
		selectImage.Clicked ("9Panels");
		FindObjectOfType<MakeSCVForUseImage> ().Set_ModeName_str = "9Panel";
	}

	/// <summary>
	/// Click handler for the 15 button: Panel_num 0, with "15Panels" and "15Panel".
	/// </summary>
	public void Press_Num15(){
		Option_Manager.Panel_num = 0;
		SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
		num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
		num_1.GetComponent<Image> ().color = On_Color;
		num_2.GetComponent<Image> ().color = On_Color;
		num_3.GetComponent<Image> ().color = On_Color;
		num_4.GetComponent<Image> ().color = On_Color;
		num_9.GetComponent<Image> ().color = On_Color;
		num_15.GetComponent<Image> ().color = default_Color;
		GetComponent<AudioSource> ().PlayOneShot (SE);
		selectImage.Clicked ("15Panels");
		FindObjectOfType<MakeSCVForUseImage> ().Set_ModeName_str = "15Panel";
	}

	/// <summary>
	/// Takes a panel count rather than a Panel_num value and maps it the same way the Press_Num
	/// methods do. For example, LoadData(9) sets Panel_num to 1, saves it and enlarges and whitens
	/// num_9. It plays no sound and does not call the image selector or MakeSCVForUseImage. Any
	/// count other than 1, 2, 3, 4, 9 or 15, including 0, changes nothing.
	/// </summary>
	public void LoadData(int num){
		if(num == 1){
			Option_Manager.Panel_num = 5;
			// Each branch saves under "Setting_pn" as well, so loading writes the mapped value
			// back even when it matches what was already stored.
			SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
			num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
			num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_1.GetComponent<Image> ().color = default_Color;
			num_2.GetComponent<Image> ().color = On_Color;
			num_3.GetComponent<Image> ().color = On_Color;
			num_4.GetComponent<Image> ().color = On_Color;
			num_9.GetComponent<Image> ().color = On_Color;
			num_15.GetComponent<Image> ().color = On_Color;
		}else if(num == 2){
			// Count 2 maps to Panel_num 4.
			Option_Manager.Panel_num = 4;
			SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
			num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
			num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_1.GetComponent<Image> ().color = On_Color;
			num_2.GetComponent<Image> ().color = default_Color;
			num_3.GetComponent<Image> ().color = On_Color;
			num_4.GetComponent<Image> ().color = On_Color;
			num_9.GetComponent<Image> ().color = On_Color;
			num_15.GetComponent<Image> ().color = On_Color;	
		}else if(num == 3){
			// Count 3 maps to Panel_num 3.
			Option_Manager.Panel_num = 3;
			SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
			num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
			num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_1.GetComponent<Image> ().color = On_Color;
			num_2.GetComponent<Image> ().color = On_Color;
			num_3.GetComponent<Image> ().color = default_Color;
			num_4.GetComponent<Image> ().color = On_Color;
			num_9.GetComponent<Image> ().color = On_Color;
			num_15.GetComponent<Image> ().color = On_Color;
		}else if(num == 4){
			// Count 4 maps to Panel_num 2.
			Option_Manager.Panel_num = 2;
			SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
			num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
			num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_1.GetComponent<Image> ().color = On_Color;
			num_2.GetComponent<Image> ().color = On_Color;
			num_3.GetComponent<Image> ().color = On_Color;
			num_4.GetComponent<Image> ().color = default_Color;
			num_9.GetComponent<Image> ().color = On_Color;
			num_15.GetComponent<Image> ().color = On_Color;
		}else if(num == 9){
			// Count 9 maps to Panel_num 1.
			Option_Manager.Panel_num = 1;
			SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
			num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
			num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_1.GetComponent<Image> ().color = On_Color;
			num_2.GetComponent<Image> ().color = On_Color;
			num_3.GetComponent<Image> ().color = On_Color;
			num_4.GetComponent<Image> ().color = On_Color;
			num_9.GetComponent<Image> ().color = default_Color;
			num_15.GetComponent<Image> ().color = On_Color;
		}else if(num == 15){
			// Count 15 maps to Panel_num 0, the same value Start treats as the 15 button.
			Option_Manager.Panel_num = 0;
			SaveGame.Save<int>("Setting_pn" , Option_Manager.Panel_num);
			num_1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_3.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_4.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_9.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
			num_15.GetComponent<RectTransform> ().sizeDelta = new Vector2 (big_Width, big_Height);
			num_1.GetComponent<Image> ().color = On_Color;
			num_2.GetComponent<Image> ().color = On_Color;
			num_3.GetComponent<Image> ().color = On_Color;
			num_4.GetComponent<Image> ().color = On_Color;
			num_9.GetComponent<Image> ().color = On_Color;
			num_15.GetComponent<Image> ().color = default_Color;
		}
	}
}
