/*
 * Runs one mission scene in three stages: a briefing view where an objective is picked, a camera
 * fly-in, and a timed combat phase that ends in a success, failure or pause dialog. Two
 * PlayerPrefs keys carry the selection between methods. "Levelup" picks the environment, spawn
 * points, timers and kill targets, and "Obj" (1 to 5) picks the objective inside it.
 * PlayButtonPress("playobj") switches to combat and calls AssignTimer, which arms gameTime and
 * is_obj_playing; Update then counts down while CountEnemy and PlayerDie decide the outcome. Each
 * win is stored as an "L{Levelup}Obj{Obj}" key, which LevelUp reads back.
 */
using System.Collections;

using GoogleMobileAds;
using GoogleMobileAds.Api;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class GameController : MonoBehaviour {

	/// <summary>
	/// These objects are switched as two groups: the briefing view (MainCamera, LevelButton,
	/// HintDialog) and the combat view (Player, ZoomSlider, timer, pause_btn, Shoot_button). Awake
	/// and "failed_ok" show the first group, and "playobj" shows the second.
	/// </summary>
	public GameObject MainCamera, LevelButton, HintDialog, Player, ZoomSlider, 
			    Shoot_button, dialog_panel, pause_btn, timer;

	/// <summary>
	/// Static, so every instance shares it and it can be read without a reference. ShowPause and
	/// the dialog coroutine set it true, and HideDialog and Start set it false.
	/// </summary>
	public static bool is_touch = false;
	/// <summary>
	/// Holds the path name passed to makeAnimationTransition. "cancel" and "failed_ok" add "_revs"
	/// to it to find the return path, so a path "P" is undone by "P_revs".
	/// </summary>
	private string temp_string_name;
	public float player_health = 100;
	/// <summary>
	/// Counts the enemies reported through CountEnemy since the last reset. It returns to 0 when an
	/// objective is won and on "failed_ok".
	/// </summary>
	private int EnemyCount;
	/// <summary>
	/// Index 0 is the success dialog, opened by CountEnemy and closed by "objComplete". Index 1 is
	/// the pause dialog, and index 2 is the failure dialog.
	/// </summary>
	public GameObject[] dialogBoxs;
	public GameObject ActionPreset;
	public Text TimerText;
	/// <summary>
	/// Both arrays are indexed directly by the "Levelup" value, so each needs an entry for every
	/// environment value in use.
	/// </summary>
	public GameObject[] PlayerPositions, CameraPosition;
	public GameObject Environment1, Environment2;
	/// <summary>
	/// gameTime is the number of seconds left; minutes and seconds are derived from it each frame,
	/// while miliseconds is a separate counter that wraps.
	/// </summary>
	private float gameTime = 0,minutes = 0,seconds=0,miliseconds=0;
	/// <summary>
	/// Gates both the countdown in Update and the failure check in PlayerDie. It turns false when
	/// an outcome is reached, so that outcome is scheduled once.
	/// </summary>
	bool is_obj_playing = false;
	public GameObject SecondCamera;

	/// <summary>
	/// Array Lk is used for "Levelup" value k-1 and is indexed by "Obj" minus one, so each needs
	/// five entries.
	/// </summary>
	public GameObject[] L1SecondCameraPoint;
	public GameObject[] L2SecondCameraPoint;
	public GameObject[] L3SecondCameraPoint;
	public GameObject[] L4SecondCameraPoint;
	public GameObject[] L5SecondCameraPoint;
	public AudioSource Musix, btnSound;


	void Awake(){
		if (PlayerPrefs.GetInt ("music") == 1) {
			Musix.Play ();
		} else {
			Musix.Stop ();
		}
		if (PlayerPrefs.GetInt ("Levelup") != 0) {
		} else {
			PlayerPrefs.GetInt("Levelup",0);
		}

		// "Levelup" 0 keeps Environment1; any other value keeps Environment2.
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
			Environment2.SetActive(false);
		} else {
			Environment1.SetActive(false);
		}


		// A "Levelup" value outside the bounds of CameraPosition or PlayerPositions throws
		// IndexOutOfRangeException here.
		MainCamera.transform.position = CameraPosition [PlayerPrefs.GetInt("Levelup")].transform.position;
		Player.transform.position = PlayerPositions[PlayerPrefs.GetInt("Levelup")].transform.position;
		// The scene opens in the briefing view with the combat controls hidden.
		MainCamera.SetActive (true);
		LevelButton.SetActive (true);
		HintDialog.SetActive (true);
		Player.SetActive (false);
		ZoomSlider.SetActive(false);
		timer.SetActive (false);
		pause_btn.SetActive (false);
		Shoot_button.SetActive (false);


	}
	// Use this for initialization
	void Start () {

		// The second argument is the Unity Ads test-mode flag.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		is_touch = false;
		// The interstitial is requested here so that ShowPause can show it later.
		GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial ();
	
	}

	/// <summary>
	/// Subtracts hp from player_health. At zero or below, the failure dialog (index 2) is scheduled
	/// once, with its ad, and the countdown stops.
	/// </summary>
	public void PlayerDie(float hp){

		// Health is not clamped, so it keeps going below zero on later hits.
		player_health = player_health - hp;

		if (player_health <= 0) {
			
			// GameObject.Find only returns active objects, so this check passes only while
			// "ObjfailedDialog" is not on screen; is_obj_playing turns false at the first failure, so
			// later hits during the dialog's delay schedule nothing more.
			if (is_obj_playing && !GameObject.Find ("ObjfailedDialog")) {
				ShowDialog(2);

				is_obj_playing = false;		
			}



		}
		

	}

	// Update is called once per frame
	void Update () {

		if (is_obj_playing) {
			// Time.deltaTime is 0 while Time.timeScale is 0, so the countdown stands still while
			// any dialog is open.
			gameTime -= Time.deltaTime;
			// The text is built before minutes and seconds are recomputed, so it shows the
			// previous frame's values. For example, gameTime 75.4 gives minutes 1 and seconds
			// floor(75.4 - 60) = 15, which shows as "01:15:xx".
			TimerText.text = string.Format("{00:00}:{01:00}:{02:00}", minutes,seconds,miliseconds);
			minutes = Mathf.Floor(gameTime/60f);
			seconds = Mathf.Floor(gameTime - (minutes*60));
			// Adds 100 per real second, so at 60 fps it grows by about 1.67 each frame and resets
			// to 0 once it passes 99. It is not derived from gameTime.
			miliseconds += (Time.deltaTime*100);
			if(miliseconds >99){
				miliseconds = 0;
			}
			// The dialog check stops a second failure from being scheduled when PlayerDie has
			// already opened the dialog. Clearing is_obj_playing stops the countdown from firing
			// again.
			if (gameTime <= 0) {
				if (!GameObject.Find ("ObjfailedDialog")) {
					ShowDialog (2);
					is_obj_playing=false;
				}
			}

		}

	}

	/// <summary>
	/// Nothing appears at once; the coroutine opens the dialog after its delay. Each call starts
	/// its own coroutine.
	/// </summary>
	public void ShowDialog(int index){
		StartCoroutine (Actionpreset(index));
}

	/// <summary>
	/// Unlike ShowDialog, this opens the dialog in the same frame and shows the interstitial
	/// instead of a Unity Ads video.
	/// </summary>
	public void ShowPause(int index){
		GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial ();
		dialogBoxs [index].SetActive (true);
		is_touch = true;
		// The AS_ActionCamera component stays disabled until HideDialog enables it again.
		ActionPreset.GetComponent<AS_ActionCamera>().enabled =false;
		// Freezing time also stops Update's countdown and any scaled WaitForSeconds.
		Time.timeScale = 0;
}

	public void HideDialog(int index){
		// Time.timeScale is restored to 1 even if another dialog is still open.
		Time.timeScale = 1;
		dialogBoxs [index].SetActive (false);
		ActionPreset.GetComponent<AS_ActionCamera>().enabled =true;
		is_touch = false;
}

	/// <summary>
	/// Shared by ShowDialog for the success and failure dialogs.
	/// </summary>
	IEnumerator Actionpreset(int indexs){

		Debug.Log ("Actionpreset disable");
		// WaitForSeconds uses scaled time, so if Time.timeScale is 0, for example with the pause
		// dialog open, this wait does not end until time resumes.
		yield return new WaitForSeconds (5f);
		dialogBoxs [indexs].SetActive (true);
		is_touch = true;
		ActionPreset.GetComponent<AS_ActionCamera>().enabled =false;
		Time.timeScale = 0;
		// An ad is shown only for the success (0) and failure (2) dialogs, not for pause.
		if(indexs == 0 || indexs == 2) {
			Advertisement.Show();
		}
		
	}

	/// <summary>
	/// Dispatches on the command string passed in; an unknown string does nothing.
	/// </summary>
	public void PlayButtonPress(string btn_press){

		if (btn_press == "playobj") {
			if (PlayerPrefs.GetInt ("sound") == 1) {
				btnSound.Play ();
			}
			MainCamera.SetActive (false);
			LevelButton.SetActive (false);
			HintDialog.SetActive (false);
			Player.SetActive (true);
			ZoomSlider.SetActive(true);
			timer.SetActive (true);
			pause_btn.SetActive (true);
			Shoot_button.SetActive (true);
			dialog_panel.SetActive (false);
			SecondCamera.SetActive (false);
			// GameObject.Find returns null for an inactive or missing object, so the
			// ObjectiveController object must be active here or this line throws.
			GameObject.Find ("ObjectiveController").SendMessage ("SelectObjective", PlayerPrefs.GetInt ("Obj"));
			// Arms the countdown for the current "Levelup" and "Obj" values.
			AssignTimer ();
		} else if (btn_press == "cancel") {
			if (PlayerPrefs.GetInt ("sound") == 1) {
				btnSound.Play ();
			}
			// A wait of 0 seconds defers the hiding by one frame.
			StartCoroutine (HidePanel ());
			// Plays the return path that matches the path chosen in makeAnimationTransition.
			ReverseAnimationTransition (temp_string_name + "_revs");
			SecondCamera.SetActive (false);
			GameObject.Find ("ObjectiveController").SendMessage ("ShowTextMeshCube");

		} else if (btn_press == "objComplete") {
			if (PlayerPrefs.GetInt ("sound") == 1) {
				btnSound.Play ();
			}
			Time.timeScale = 1;
			HideDialog (0);
			// Loads the scene at build index 2.
			Application.LoadLevel (2);
			Debug.Log ("complete");
		}else if(btn_press == "pause"){
			if (PlayerPrefs.GetInt ("sound") == 1) {
				btnSound.Play ();
			}
			// Opens the pause dialog, index 1, at once.
			ShowPause(1);
		}
	}

	/// <summary>
	/// Each block first finds its dialog by name, and GameObject.Find only sees active objects. So
	/// each command takes effect only while its own dialog is visible.
	/// </summary>
	public void DialogBoxes(string dialog_box){

		if (GameObject.Find ("PauseDialog")) {
			if (dialog_box == "resume") {
				HideDialog (1);

			}else if(dialog_box == "main") {
				// Time.timeScale is global and survives a scene load, so it is reset before
				// leaving.
				Time.timeScale = 1;
				Application.LoadLevel (0);

			}
		}

		// A separate if rather than an else, so both dialogs are checked on every call.
		if (GameObject.Find ("ObjfailedDialog")) {
			if (dialog_box == "failed_ok") {
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				HideDialog (2);
				// Resets the countdown display to 00:00:00, the health and the kill count before
				// returning to the briefing view.
				TimerText.text = string.Format("{00:00}:{01:00}:{02:00}", 0,0,0);
				player_health = 100;
				EnemyCount = 0;
				MainCamera.SetActive (true);
				LevelButton.SetActive (true);
				HintDialog.SetActive (true);
				Player.SetActive (false);
				ZoomSlider.SetActive(false);
				timer.SetActive (false);
				pause_btn.SetActive (false);
				Shoot_button.SetActive (false);
				GameObject.Find ("ObjectiveController").SendMessage ("ShowObjective", PlayerPrefs.GetInt ("Obj"));
				GameObject.Find ("ObjectiveController").SendMessage ("ShowTextMeshCube");
				ReverseAnimationTransition (temp_string_name + "_revs");
				SecondCamera.SetActive (false);
			}
		}
		
	}

	/// <summary>
	/// Sets the countdown from "Levelup" and "Obj". With "Levelup" 0, objectives 1 to 5 get 60, 50,
	/// 40, 50 and 60 seconds. With "Levelup" 1 to 4, they get 40, 50, 45, 20 and 50. Any other pair
	/// leaves gameTime and is_obj_playing as they were.
	/// </summary>
	public void AssignTimer(){
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
				if (PlayerPrefs.GetInt ("Obj") == 1) {
					gameTime = 60;
					is_obj_playing = true;
				} else if (PlayerPrefs.GetInt ("Obj") == 2) {
					gameTime = 50;
					is_obj_playing = true;
				} else if (PlayerPrefs.GetInt ("Obj") == 3) {
					gameTime = 40;
					is_obj_playing = true;
				} else if (PlayerPrefs.GetInt ("Obj") == 4) {
					gameTime = 50;
					is_obj_playing = true;
				} else if (PlayerPrefs.GetInt ("Obj") == 5) {
					gameTime = 60;
					is_obj_playing = true;
				}

		} 
		if (PlayerPrefs.GetInt ("Levelup") == 1) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				gameTime = 40;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				gameTime = 50;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				gameTime = 45;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				gameTime = 20;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				gameTime = 50;
				is_obj_playing = true;
			}

		}
		if (PlayerPrefs.GetInt ("Levelup") == 2) {
			
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				gameTime = 40;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				gameTime = 50;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				gameTime = 45;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				gameTime = 20;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				gameTime = 50;
				is_obj_playing = true;
			}

		}
		if (PlayerPrefs.GetInt ("Levelup") == 3) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				gameTime = 40;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				gameTime = 50;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				gameTime = 45;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				gameTime = 20;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				gameTime = 50;
				is_obj_playing = true;
			}

		}
		if (PlayerPrefs.GetInt ("Levelup") == 4) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				gameTime = 40;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				gameTime = 50;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				gameTime = 45;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				gameTime = 20;
				is_obj_playing = true;
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				gameTime = 50;
				is_obj_playing = true;
			}

		}
	}

	/// <summary>
	/// An objective marker's tap stores its number (1 to 5) in "Obj", then calls
	/// makeAnimationTransition with its path.
	/// </summary>
	public void SetObjective(int obj){
		// Stored in PlayerPrefs, where AssignTimer, CountEnemy, SetsecondCameraPosition and the
		// ObjectiveController messages read it.
		PlayerPrefs.SetInt ("Obj", obj);
	}

	public void makeAnimationTransition(string animation_name){
		// Kept so that the "cancel" and "failed_ok" paths can play the matching reverse path.
		temp_string_name = animation_name;
		Debug.Log ("Making transction");
		// iTween moves MainCamera along the named iTweenPath over 12 seconds.
		iTween.MoveTo(MainCamera, iTween.Hash("path", iTweenPath.GetPath(animation_name), "time",12));
		GameObject.Find ("ObjectiveController").SendMessage ("HideTextMeshCube");
		// The play panel opens 3 seconds in, while the camera is still on its path.
		StartCoroutine (showPlayPanel ());
	}

	IEnumerator showPlayPanel(){
		yield return new WaitForSeconds (3);
		SetsecondCameraPosition ();
		SecondCamera.SetActive (true);
		dialog_panel.SetActive (true);}

	IEnumerator HidePanel(){
		yield return new WaitForSeconds (0);
		SecondCamera.SetActive (false);
		dialog_panel.SetActive (false);}

	public void ReverseAnimationTransition(string animation_name){
		iTween.MoveTo(MainCamera, iTween.Hash("path", iTweenPath.GetPath(animation_name), "time",12));
	}

	/// <summary>
	/// Raises "Level" by one and loads scene 2 only when "Level" is exactly two above "Levelup".
	/// For example, "Levelup" 1 with "Level" 3 sets "Level" to 4 and loads the scene, while "Level"
	/// 2 changes nothing.
	/// </summary>
	void PlayerPrefSet(){

		if (PlayerPrefs.GetInt ("Levelup") < PlayerPrefs.GetInt ("Level") && PlayerPrefs.GetInt ("Level") - PlayerPrefs.GetInt ("Levelup") == 2) {
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
			Application.LoadLevel (2);
		}

	}

	/// <summary>
	/// Adds the reported kills and sets EnemyAione.is_attack on every call. Kill targets by
	/// "Levelup" for objectives 1 to 5 are: 0 needs 2, 3, 4, 4, 5; 1, 2 and 4 need 3, 4, 4, 2, 5; 3
	/// needs 3, 4, 4, 2, 4. The test is an exact match with ==, so a count that jumps past its
	/// target does not count as a win.
	/// </summary>
	public void CountEnemy(int enemy){
		EnemyCount += enemy;
		Debug.Log (PlayerPrefs.GetInt("Obj"));
		EnemyAione.is_attack = true;
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
			
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				if (EnemyCount == 2) {
					// Marks the objective as done, for example "Levelup" 0 with "Obj" 2 writes key
					// "L0Obj2" = 1. LevelUp reads these keys to see whether all five are done.
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					// If LevelUp loads a new scene, this object and its coroutines end with the
					// old scene, so the success dialog scheduled by ShowDialog(0) does not appear.
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyCount = 0;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				if (EnemyCount == 3) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			}
			// This chain starts a new if, but "Obj" holds a single value, so at most one branch
			// across both chains matches.
			if (PlayerPrefs.GetInt ("Obj") == 4) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				if (EnemyCount == 5) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
					LevelUp ();
				}
			}
		} else if (PlayerPrefs.GetInt ("Levelup") == 1) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				if (EnemyCount == 3) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					ShowDialog (0);
					is_obj_playing = false;
					LevelUp();
					EnemyCount = 0;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					// Only logs each value of the "L1Objectives" int array read through
					// PlayerPrefsX; the array is read again on each pass.
					for (int a = 0; a < PlayerPrefsX.GetIntArray("L1Objectives").Length; a++) {
						Debug.Log (PlayerPrefsX.GetIntArray ("L1Objectives") [a]);
					}


					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			}
			if (PlayerPrefs.GetInt ("Obj") == 4) {
				if (EnemyCount == 2) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				if (EnemyCount == 5) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			}
		} else if (PlayerPrefs.GetInt ("Levelup") == 2) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				if (EnemyCount == 3) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					ShowDialog (0);
					is_obj_playing = false;
					LevelUp();
					EnemyCount = 0;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			}
			if (PlayerPrefs.GetInt ("Obj") == 4) {
				if (EnemyCount == 2) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				if (EnemyCount == 5) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			}
		} else if (PlayerPrefs.GetInt ("Levelup") == 3) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				if (EnemyCount == 3) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					ShowDialog (0);
					is_obj_playing = false;
					LevelUp();
					EnemyCount = 0;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			}
			if (PlayerPrefs.GetInt ("Obj") == 4) {
				if (EnemyCount == 2) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			}
		} else if (PlayerPrefs.GetInt ("Levelup") == 4) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				if (EnemyCount == 3) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					ShowDialog (0);
					is_obj_playing = false;
					LevelUp();
					EnemyCount = 0;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				if (EnemyCount == 4) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			}
			if (PlayerPrefs.GetInt ("Obj") == 4) {
				if (EnemyCount == 2) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				if (EnemyCount == 5) {
					PlayerPrefs.SetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" + PlayerPrefs.GetInt ("Obj"), 1);
					EnemyCount = 0;
					LevelUp ();
					ShowDialog (0);
					is_obj_playing = false;
					EnemyAione.is_attack = false;
				}
			}
		}
	}

	/// <summary>
	/// Each branch does the same work for its "Levelup" value. countFinish goes up one for each
	/// finished objective key and down one for each unfinished key, so it reaches 5 only when all
	/// five are 1. For example, four done and one not gives 3. A "Levelup" value outside 0 to 4
	/// does nothing.
	/// </summary>
	public void LevelUp(){

		if (PlayerPrefs.GetInt ("Levelup") == 0) {
			int countFinish = 0;
			for (int a = 1; a <= 5; a++) {
				if (PlayerPrefs.GetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" +a) == 1) {
					countFinish++;
				} else {
					countFinish--;
				}
			}
			if (countFinish == 5) {
				PlayerPrefSet ();
			}
		} else if (PlayerPrefs.GetInt ("Levelup") == 1) {
			
			int countFinish = 0;
			for (int a = 1; a <= 5; a++) {

				if (PlayerPrefs.GetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" +a) == 1) {
					countFinish++;
				} else {
					countFinish--;
				}
			}
			if (countFinish == 5) {
				PlayerPrefSet ();
			}
		} else if (PlayerPrefs.GetInt ("Levelup") == 2) {
			
			int countFinish = 0;
			for (int a = 1; a <= 5; a++) {

				if (PlayerPrefs.GetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" +a) == 1) {
					countFinish++;
				} else {
					countFinish--;
				}
			}
			if (countFinish == 5) {
				PlayerPrefSet ();
			}
		} else if (PlayerPrefs.GetInt ("Levelup") == 3) {
			
			int countFinish = 0;
			for (int a = 1; a <= 5; a++) {

				if (PlayerPrefs.GetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" +a) == 1) {
					countFinish++;
				} else {
					countFinish--;
				}
			}
			if (countFinish == 5) {
				PlayerPrefSet ();
			}
		} else if (PlayerPrefs.GetInt ("Levelup") == 4) {
			
			int countFinish = 0;
			for (int a = 1; a <= 5; a++) {

				if (PlayerPrefs.GetInt ("L" + PlayerPrefs.GetInt ("Levelup") + "Obj" +a) == 1) {
					countFinish++;
				} else {
					countFinish--;
				}
			}
			if (countFinish == 5) {
				PlayerPrefSet ();
			}
	}
}

	/// <summary>
	/// "Levelup" k uses array L(k+1) and "Obj" n uses index n-1, so "Levelup" 2 with "Obj" 3 reads
	/// L3SecondCameraPoint[2]. Values outside these ranges leave the camera where it is.
	/// </summary>
	public void SetsecondCameraPosition(){
		
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
			Debug.Log (PlayerPrefs.GetInt ("Obj"));
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				SecondCamera.transform.position = L1SecondCameraPoint [0].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				SecondCamera.transform.position = L1SecondCameraPoint [1].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				SecondCamera.transform.position = L1SecondCameraPoint [2].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				SecondCamera.transform.position = L1SecondCameraPoint [3].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				SecondCamera.transform.position = L1SecondCameraPoint [4].transform.position;
			}
			
		} else if (PlayerPrefs.GetInt ("Levelup") == 1) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				SecondCamera.transform.position = L2SecondCameraPoint [0].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				SecondCamera.transform.position = L2SecondCameraPoint [1].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				SecondCamera.transform.position = L2SecondCameraPoint [2].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				SecondCamera.transform.position = L2SecondCameraPoint [3].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				SecondCamera.transform.position = L2SecondCameraPoint [4].transform.position;
			}
			 
		} else if (PlayerPrefs.GetInt ("Levelup") == 2) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				SecondCamera.transform.position = L3SecondCameraPoint [0].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				SecondCamera.transform.position = L3SecondCameraPoint [1].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				SecondCamera.transform.position = L3SecondCameraPoint [2].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				SecondCamera.transform.position = L3SecondCameraPoint [3].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				SecondCamera.transform.position = L3SecondCameraPoint [4].transform.position;
			}
			
		} else if (PlayerPrefs.GetInt ("Levelup") == 3) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				SecondCamera.transform.position = L4SecondCameraPoint [0].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				SecondCamera.transform.position = L4SecondCameraPoint [1].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				SecondCamera.transform.position = L4SecondCameraPoint [2].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				SecondCamera.transform.position = L4SecondCameraPoint [3].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				SecondCamera.transform.position = L4SecondCameraPoint [4].transform.position;
			}
			
		} else if (PlayerPrefs.GetInt ("Levelup") == 4) {
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				SecondCamera.transform.position = L5SecondCameraPoint [0].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				SecondCamera.transform.position = L5SecondCameraPoint [1].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				SecondCamera.transform.position = L5SecondCameraPoint [2].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				SecondCamera.transform.position = L5SecondCameraPoint [3].transform.position;
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				SecondCamera.transform.position = L5SecondCameraPoint [4].transform.position;
			}
			
		}
}

}
