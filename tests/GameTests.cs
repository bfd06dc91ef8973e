/*
 * Drives the example the way its command loop does, passing lines to Program.Do, and checks what
 * the scripts leave behind in objects, PlayerPrefs, Time.timeScale and printed lines. The
 * constructor captures console output and calls Program.Boot, so each test starts from a first run
 * with scene 0 loaded. Helpers chain the usual taps, and Object reads Engine.Objects directly, so
 * hidden objects can be checked where Program's own lookup would fail. Times are in seconds of 60
 * frames each, and many tests pin a change between two waits a tenth of a second apart.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: the tests run one at a time, each from a first run of the example.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Set before Boot so lines printed by the first scene's Awake and Start, such as the
		// interstitial request, are captured too.
		Console.SetOut(output);
		Program.Boot();
	}

	static void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Do(line);
		}
	}

	static GameObject Object(string name)
	{
		// Searches every object of the loaded scene, hidden or not, and throws if the name is
		// absent.
		return Engine.Objects.First(o => o.name == name);
	}

	static string TimerText()
	{
		return Object("Timer").GetComponent<Text>().text;
	}

	// From the main menu into the mission scene at level 0, then a tap on objective obj's marker.
	static void TapMarker(int obj)
	{
		// The marker tap is stood in by calling makeAnimationTransition with the objective's path
		// name, L0Path1 to L0Path5 as Program builds them.
		Do("click Menu MenuController Play", "click GameController SetObjective " + obj, "click GameController makeAnimationTransition L0Path" + obj);
	}

	// From the main menu (or the mission scene's own menu script) into the mission at level, playing obj.
	static void Play(int level, int obj)
	{
		Do("click Menu MenuController Play");
		if (level > 0)
		{
			Do("click " + level + " BtnControl " + level);
		}
		Do("click GameController SetObjective " + obj, "click GameController PlayButtonPress playobj");
	}

	static void SaveLevelZeroUpTo(int last)
	{
		for (int i = 1; i <= last; i++)
		{
			PlayerPrefs.SetInt("L0Obj" + i, 1);
		}
	}

	int Said(string line)
	{
		// Counts whole printed lines equal to line, so repeated messages such as Click plays can
		// be counted.
		return output.ToString().Split('\n').Count(l => l == line);
	}

	[Fact]
	public void MainMenuStartSwitchesSoundOnAndRequestsAnInterstitial()
	{
		// Boot cleared every pref, so these values were written by the first scene's scripts at
		// load.
		Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { "music", "sound", "is_sound", "Level" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.True(Object("MusicToggle").GetComponent<Toggle>().isOn && Object("SoundToggle").GetComponent<Toggle>().isOn);
		Assert.True(Object("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("interstitial requested", output.ToString());
	}

	[Fact]
	public void ObjectiveBriefingFliesToTheObjectiveAndBackOnCancel()
	{
		TapMarker(2);
		// 2.9 s is 174 frames; the next 0.1 s shows the panel, so the flight must end between the
		// two waits.
		Do("wait 2.9");
		Assert.Equal(2, PlayerPrefs.GetInt("Obj"));
		Assert.False(Object("L0Cube2").activeSelf || Object("L0Text2").activeSelf || Object("PlayPanel").activeSelf);
		Do("wait 0.1");
		Assert.True(Object("PlayPanel").activeSelf);
		Assert.Equal(Object("L0Point2").transform.position, Object("SecondCamera").transform.position);
		Do("wait 9");
		// (20, 10, 40) is the last node of L0Path2 as Program.Mission builds it.
		Assert.Equal(new Vector3(20, 10, 40), Object("MainCamera").transform.position);
		Do("click GameController PlayButtonPress cancel", "wait 12");
		Assert.False(Object("PlayPanel").activeSelf);
		Assert.True(Object("L0Cube2").activeSelf);
		// Camera0 sits at (0, 20, 0), where L0Path2_revs ends.
		Assert.Equal(Object("Camera0").transform.position, Object("MainCamera").transform.position);
	}

	[Fact]
	public void PlayingAnObjectiveShowsOnlyItAndCountsDown()
	{
		TapMarker(3);
		Do("wait 3", "click GameController PlayButtonPress playobj", "wait 1");
		Assert.True(Object("Player").activeSelf && Object("Timer").activeSelf);
		Assert.False(Object("PlayPanel").activeSelf || Object("MainCamera").activeSelf);
		Assert.Equal(new[] { "L0Obj3" }, Engine.Objects.Where(o => o.name.StartsWith("L0Obj") && o.activeSelf).Select(o => o.name));
		Assert.StartsWith("00:39:", TimerText());
	}

	[Fact]
	public void PauseFreezesUntilResumeAndMainLeavesTheNextMissionRunning()
	{
		TapMarker(1);
		Do("wait 3", "click GameController PlayButtonPress playobj", "wait 1", "click GameController PlayButtonPress pause");
		Assert.True(Object("PauseDialog").activeSelf);
		// With timeScale at 0 each frame's deltaTime is 0, so the two-second wait below leaves the
		// timer unchanged.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("interstitial would show", output.ToString());
		Do("wait 2");
		Assert.StartsWith("00:59:", TimerText());
		Do("click GameController DialogBoxes resume", "wait 1");
		Assert.False(Object("PauseDialog").activeSelf);
		Assert.StartsWith("00:58:", TimerText());
		Do("click GameController PlayButtonPress pause", "click GameController DialogBoxes main");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		TapMarker(1);
		Do("wait 3");
		// Waits only elapse while timeScale is above 0, so the panel showing after three seconds
		// proves main restored time.
		Assert.True(Object("PlayPanel").activeSelf);
	}

	[Fact]
	public void SettingsStoreMusicAndSoundAndTheClickFollowsSound()
	{
		// The setting tap comes first: the toggles sit under the hidden SettingPanel, and
		// Program.Find only sees shown objects.
		Do("click Menu MenuController setting", "toggle MusicToggle off");
		Assert.True(Object("SettingPanel").activeSelf);
		Assert.Equal(1, Said("Click plays"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.False(Object("Music").GetComponent<AudioSource>().isPlaying);
		Do("toggle MusicToggle on", "toggle SoundToggle off", "click Menu MenuController hidepanel");
		Assert.True(Object("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(Object("SettingPanel").activeSelf);
		// Still one click sound: hidepanel was tapped with sound off.
		Assert.Equal(1, Said("Click plays"));
	}

	[Fact]
	public void MenuButtonsOpenTwoStorePagesAndPlayLoadsTheMission()
	{
		Do("click Menu MenuController Rate", "click Menu MenuController More", "click Menu MenuController Shop");
		// Distinct counts different URLs, so the three taps must yield exactly two different store
		// pages.
		Assert.Equal(2, output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")).Distinct().Count());
		Assert.Equal(2, Said("Click plays"));
		Assert.Equal(0, Application.loadedLevel);
		Do("click Menu MenuController Play");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void BackKeyQuitsFromTheMainMenuOnly()
	{
		Do("click Menu MenuController Play", "key Escape");
		Assert.False(Engine.Quit);
		// back returns to scene 0, where the same key now quits.
		Do("click back BtnBack back", "key Escape");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void LevelButtonsBelowLevelReloadTheMissionAtThatLevel()
	{
		Do("click Menu MenuController Play", "click 2 BtnControl 2");
		// Program.Click prints this when the Button's interactable flag is off; at the first run's
		// Level of 2, button 2 is locked and button 1 is not.
		Assert.Equal(1, Said("2 takes no tap"));
		Do("click 1 BtnControl 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Levelup"));
		Assert.True(Object("Environment2").activeSelf && Object("Level1").activeSelf);
		Assert.False(Object("Environment1").activeSelf || Object("Level0").activeSelf);
		Assert.Equal(Object("Camera1").transform.position, Object("MainCamera").transform.position);
		Assert.Equal(Object("PlayerAt1").transform.position, Object("Player").transform.position);
		GameObject camera = Object("MainCamera");
		Do("click 1 BtnControl 1");
		// Every load builds new objects, so the same MainCamera instance shows that tapping the
		// current level did not reload the scene.
		Assert.Same(camera, Object("MainCamera"));
		Do("click back BtnBack back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void KillsAtTheTargetSaveTheObjectiveAndShowSuccess()
	{
		Play(0, 2);
		Do("click GameController CountEnemy 1", "click GameController CountEnemy 1");
		Assert.Equal(0, PlayerPrefs.GetInt("L0Obj2"));
		// The third kill completes the count; the save shows after the frames of the following
		// wait.
		Do("click GameController CountEnemy 1", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("L0Obj2"));
		string stopped = TimerText();
		Do("wait 3.9");
		// The timer stops once the objective is saved, and the success dialog follows between 4.9
		// and 5.1 s after the last kill.
		Assert.Equal(stopped, TimerText());
		Assert.False(Object("ObjSuccessDialog").activeSelf);
		Do("wait 0.2");
		Assert.True(Object("ObjSuccessDialog").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// The Unity Ads stub prints one line per ad, so exactly one ad came with the dialog.
		Assert.Equal(1, Said("Unity Ads: an ad would show here"));
		Do("click GameController PlayButtonPress objComplete");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Object("ObjSuccessDialog").activeSelf);
		Assert.Equal(Color.green, Object("L0Text2").GetComponent<TextMesh>().color);
	}

	[Fact]
	public void SavingTheLastObjectiveOfALevelRaisesLevel()
	{
		SaveLevelZeroUpTo(4);
		Play(0, 5);
		Do("click GameController CountEnemy 5");
		// With L0Obj1 to L0Obj4 saved, the fifth completes level 0 and Level rises from the first
		// run's 2 to 3.
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.False(Object("Player").activeSelf);
		// Button 2 is now unlocked, and its tap records Levelup 2.
		Do("click 2 BtnControl 2");
		Assert.Equal(2, PlayerPrefs.GetInt("Levelup"));
	}

	[Fact]
	public void DeathShowsTheFailureDialogAndOkReturnsToTheBriefing()
	{
		TapMarker(1);
		Do("wait 3", "click GameController PlayButtonPress playobj", "click GameController CountEnemy 1", "click GameController PlayerDie 60", "click GameController PlayerDie 40", "wait 1", "click GameController PlayerDie 10", "wait 3.9");
		Assert.False(Object("ObjfailedDialog").activeSelf);
		Do("wait 0.2");
		Assert.True(Object("ObjfailedDialog").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Said("Unity Ads: an ad would show here"));
		Do("click GameController DialogBoxes failed_ok", "wait 12");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Object("ObjfailedDialog").activeSelf || Object("Player").activeSelf);
		Assert.Equal("00:00:00", TimerText());
		// The briefing view is back: other objectives and markers show again, and the camera is at
		// level 0's position.
		Assert.True(Object("L0Obj2").activeSelf && Object("L0Cube1").activeSelf);
		Assert.Equal(Object("Camera0").transform.position, Object("MainCamera").transform.position);
		// A new try starts with full health and no kills.
		Do("click GameController PlayButtonPress playobj", "click GameController PlayerDie 10", "click GameController CountEnemy 1", "wait 6");
		Assert.False(Object("ObjfailedDialog").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("L0Obj1"));
	}

	[Fact]
	public void ObjectiveBoardColoursSavedObjectivesAndHidesTheMarkers()
	{
		PlayerPrefs.SetInt("L1Obj3", 1);
		Do("click Menu MenuController Play", "click 1 BtnControl 1");
		// Saved after the level loaded, so the board must read the prefs when
		// ShowCompletedObjectives is called.
		PlayerPrefs.SetInt("L1Obj5", 1);
		Do("click ObjectiveController ShowCompletedObjectives");
		Assert.Equal(new[] { "Red", "Red", "Green", "Red", "Green" }, Enumerable.Range(1, 5).Select(i => Object("L1Cube" + i).renderer.material.mainTexture.name));
		Assert.Equal(new[] { Color.red, Color.green }, new[] { 1, 5 }.Select(i => Object("L1Text" + i).GetComponent<TextMesh>().color));
		Do("click ObjectiveController HideTextMeshCube");
		Assert.DoesNotContain(Engine.Objects, o => o.activeSelf && (o.name.StartsWith("L1Text") || o.name.StartsWith("L1Cube")));
		Do("click ObjectiveController ShowTextMeshCube");
		Assert.True(Object("L1Text5").activeSelf && Object("L1Cube5").activeSelf);
	}

	[Fact]
	public void CashAddsScoresAndUnlockingPaysFromTheTotal()
	{
		Do("click Inventry final_score 500", "click Inventry final_score -100", "wait 0.1");
		// The score text is checked only after frames have run.
		Assert.Equal("400", Object("Score").GetComponent<Text>().text);
		Do("click Inventry UnlockLevel 400 300");
		// Program.Click prints UnlockLevel's bool result, so True means the unlock was granted;
		// 400 - 300 leaves 100 cash.
		Assert.Equal(1, Said("True"));
		Assert.Equal(100, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void FlightControllerFliesItsCameraAndBack()
	{
		Do("click Menu MenuController Play", "click ObjectiveAnimation makeAnimationTransition Tower", "wait 5.9");
		Assert.False(Object("FlightPanel").activeSelf);
		Do("wait 4.1");
		Assert.True(Object("FlightPanel").activeSelf);
		// (50, 50, 100) ends the Tower path; (0, 50, 0), checked after cancel, ends Tower_revs.
		Assert.Equal(new Vector3(50, 50, 100), Object("FlightCamera").transform.position);
		Do("click ObjectiveAnimation ButtonControl cancel", "wait 10");
		Assert.False(Object("FlightPanel").activeSelf);
		Assert.Equal(new Vector3(0, 50, 0), Object("FlightCamera").transform.position);
	}

	// The rules that these flows rest on.

	[Fact]
	public void CountdownFollowsTheTableNeedsAnObjectiveAndFailsAtZero()
	{
		// Level 5 unlocks every level button; it is set before the mission scene loads.
		PlayerPrefs.SetInt("Level", 5);
		Do("click Menu MenuController Play", "click GameController PlayButtonPress playobj", "wait 1");
		// Without SetObjective first, playobj starts no countdown and the timer text stays empty.
		Assert.Equal("", TimerText());
		Play(0, 4);
		Do("wait 1");
		Assert.StartsWith("00:49:", TimerText());
		Play(4, 4);
		Do("wait 1");
		Assert.StartsWith("00:19:", TimerText());
		// From 00:19 after one second, the failure dialog appears between 24.9 and 25.1 s after
		// play began.
		Do("wait 23.9");
		Assert.False(Object("ObjfailedDialog").activeSelf);
		Do("wait 0.2");
		Assert.True(Object("ObjfailedDialog").activeSelf);
	}

	[Fact]
	public void LevelThreesFifthObjectiveEndsAtFourKillsWhereOthersNeedFive()
	{
		PlayerPrefs.SetInt("Level", 5);
		Play(3, 5);
		// Four kills save level 3's fifth objective; level 2's fifth needs a fifth kill.
		Do("click GameController CountEnemy 4");
		Assert.Equal(1, PlayerPrefs.GetInt("L3Obj5"));
		Play(2, 5);
		Do("click GameController CountEnemy 4");
		Assert.Equal(0, PlayerPrefs.GetInt("L2Obj5"));
		Do("click GameController CountEnemy 1");
		Assert.Equal(1, PlayerPrefs.GetInt("L2Obj5"));
	}

	[Fact]
	public void LevelRisesOnlyWithAllFiveSavedAndLevelTwoAboveLevelup()
	{
		SaveLevelZeroUpTo(3);
		Play(0, 5);
		Do("click GameController CountEnemy 5");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		// Level is raised by hand to 3, so saving all five of level 0 below must leave it there.
		PlayerPrefs.SetInt("Level", 3);
		Play(0, 4);
		Do("click GameController CountEnemy 4");
		Assert.Equal(1, PlayerPrefs.GetInt("L0Obj4"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void UnlockingAboveTheTotalIsRefusedAndLeavesCash()
	{
		Do("click Inventry final_score 200", "click Inventry UnlockLevel 200 300");
		Assert.Equal(1, Said("False"));
		Assert.Equal(200, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void DialogButtonsActOnlyWhileTheirDialogIsShown()
	{
		Play(0, 1);
		// Neither button acts without its dialog shown: the scene, the player and the running
		// timer stay as they were.
		Do("wait 1", "click GameController DialogBoxes main", "click GameController DialogBoxes failed_ok");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Object("Player").activeSelf);
		Assert.StartsWith("00:59:", TimerText());
	}

	[Fact]
	public void ASecondDeathWhileTheFailureDialogIsUpSchedulesItNoSecondTime()
	{
		Play(0, 1);
		// The second hit lands while the dialog from the first is up; after failed_ok that dialog
		// must not come back.
		Do("click GameController PlayerDie 100", "wait 5.1", "click GameController PlayerDie 10", "click GameController DialogBoxes failed_ok", "wait 6");
		Assert.False(Object("ObjfailedDialog").activeSelf);
	}
}
