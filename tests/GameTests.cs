using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		Program.Start();
	}

	static string Run(params string[] commands)
	{
		string status = null;
		foreach (string command in commands) {
			status = Program.Execute(command);
		}
		return status;
	}

	[Fact]
	public void LogoOpensTheMenuWithItsMusic()
	{
		Run("wait 2.1");
		Assert.Equal(1, Application.loadedLevel);
		AudioSource music = GameObject.Find("BGMusicHandler").GetComponent<AudioSource>();
		Assert.Equal("menu", music.clip.name);
		Assert.True(music.isPlaying);
	}
}
