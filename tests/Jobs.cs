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

	[Fact]
	public void MainMenuStartSwitchesSoundOnAndRequestsAnInterstitial()
	{
		Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { "music", "sound", "is_sound", "Level" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.True(Object("MusicToggle").GetComponent<Toggle>().isOn && Object("SoundToggle").GetComponent<Toggle>().isOn);
		Assert.True(Object("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("interstitial requested", output.ToString());
	}
}
