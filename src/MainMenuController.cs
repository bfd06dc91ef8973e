/*
 * Runs the main menu's audio and navigation. Awake seeds default "music" and "sound" flags on
 * first launch, mirrors them into the toggles and plays or stops the music source. Start requests
 * an interstitial ad and seeds the "Level" progress value. MenuController dispatches on button
 * names and plays the click sound only while "sound" is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour 
{
	public Toggle Tmusic;
	public AudioSource Musix;
	public Toggle Sounds;
	public AudioSource sound;
	public GameObject Setting_Panel;
	void Awake () 
	{
		// A missing key reads 0, so on first launch music and sound both default to on, and
		// "is_sound" becomes 1 so this runs only once.
		if (PlayerPrefs.GetInt ("is_sound") == 0)
		{
			PlayerPrefs.SetInt ("music",1);
			PlayerPrefs.SetInt ("sound",1);
			PlayerPrefs.SetInt ("is_sound",1);
		}
	
		CheckSoundToggle ();
		Debug.Log(PlayerPrefs.GetInt ("music"));

		if (PlayerPrefs.GetInt("music")==1)
		{
			// The toggles are written only when scene index 0 is loaded; in other scenes only the
			// music source is affected.
			if (Application.loadedLevel==0)
			{
				Tmusic.isOn=true;
			}
			Musix.Play();
		}
		else
		{
			if (Application.loadedLevel==0)
			{
				Tmusic.isOn=false;
			}
			Musix.Stop();
		}

		
	}

	void Start () 
	{
		GameObject.Find ("admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();

		// A missing "Level" reads 0 and becomes 2; LevelController then enables only buttons
		// numbered below 2, that is "0" and "1".
		if(PlayerPrefs.GetInt("Level") == 0)
		{
			PlayerPrefs.SetInt("Level",2);
		}
	
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (Application.loadedLevelName=="MainMenu")
			{
				Application.Quit();
			}
		}	
	}
	public void MenuController(string btn_name)
	{
		if(btn_name=="Play")
		{
			if (PlayerPrefs.GetInt ("sound")==1)
			{
				sound.Play();
			}
			Application.LoadLevel(2);
		}
		else if (btn_name =="Rate")
		{
			if (PlayerPrefs.GetInt ("sound")==1)
			{
				sound.Play();
			}
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.velbeno.sniper.frontline.squad");
		}
		else if (btn_name =="More")
		{
			if (PlayerPrefs.GetInt ("sound")==1)
			{
				sound.Play();
			}
			Application.OpenURL("https://play.google.com/store/apps/developer?id=VelbeNo");
		}
		else if (btn_name == "setting")
		{
			if (PlayerPrefs.GetInt ("sound")==1)
			{
				sound.Play();
			}
			Setting_Panel.SetActive(true);
		}
		else if (btn_name == "hidepanel")
		{
			if (PlayerPrefs.GetInt ("sound")==1)
			{
				sound.Play();
			}
			Setting_Panel.SetActive(false);
		}

	}
	void CheckSoundToggle()
	{
		if (PlayerPrefs.GetInt("sound")==1)
		{
			if (Application.loadedLevel==0)
			{
				Sounds.isOn=true;
			}
		}
		else
		{
			if (Application.loadedLevel==0)
			{
				Sounds.isOn=false;
			}
		}
	}
	public void ToggleMusic()
	{
		if (Tmusic.isOn)
		{
			PlayerPrefs.SetInt("music",1);
			Musix.Play();
		}
		else
		{
			PlayerPrefs.SetInt("music",0);
			Musix.Pause();
		}
	}
	/// <summary>
	/// Only the flag changes here; MenuController reads it again on every button press.
	/// </summary>
	public void ToggleSound()
	{
		if (Sounds.isOn)
		{
			PlayerPrefs.SetInt("sound",1);
		}
		else
		{
			PlayerPrefs.SetInt("sound",0);
		}
	}
}
