using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: the tests run one at a time, each from a first run of the example.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
	readonly StringWriter output = new StringWriter();

	public Jobs()
	{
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
		return Engine.Objects.First(o => o.name == name);
	}

	static string TimerText()
	{
		return Object("Timer").GetComponent<Text>().text;
	}

	// From the main menu into the mission scene at level 0, then a tap on objective obj's marker.
	static void TapMarker(int obj)
	{
		Do("click Menu MenuController Play", "click GameController SetObjective " + obj, "click GameController makeAnimationTransition L0Path" + obj);
	}

	[Fact]
	public void MainMenuStartSwitchesSoundOnAndRequestsAnInterstitial()
	{
		Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { "music", "sound", "is_sound", "Level" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.True(Object("MusicToggle").GetComponent<Toggle>().isOn && Object("SoundToggle").GetComponent<Toggle>().isOn);
		Assert.True(Object("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("interstitial requested", output.ToString());
	}

	[Fact]
	public void ObjectiveBriefingFliesToTheObjectiveAndBackOnCancel()
	{
		TapMarker(2);
		Do("wait 2.9");
		Assert.Equal(2, PlayerPrefs.GetInt("Obj"));
		Assert.False(Object("L0Cube2").activeSelf || Object("L0Text2").activeSelf || Object("PlayPanel").activeSelf);
		Do("wait 0.1");
		Assert.True(Object("PlayPanel").activeSelf);
		Assert.Equal(Object("L0Point2").transform.position, Object("SecondCamera").transform.position);
		Do("wait 9");
		Assert.Equal(new Vector3(20, 10, 40), Object("MainCamera").transform.position);
		Do("click GameController PlayButtonPress cancel", "wait 12");
		Assert.False(Object("PlayPanel").activeSelf);
		Assert.True(Object("L0Cube2").activeSelf);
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
		Assert.True(Object("PlayPanel").activeSelf);
	}
}
