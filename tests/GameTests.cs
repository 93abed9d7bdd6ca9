using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scene as the example builds it, on the engine stand-in's frames.</summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		Console.SetOut(output);
		Engine.quit = false;
		Static.AdCount = 0;
	}

	static string Start(string prefs = "", RuntimePlatform platform = RuntimePlatform.Android)
	{
		File.WriteAllText(PlayerPrefs.path, prefs);
		GameScene.Start(platform);
		return GameScene.Show();
	}

	static string Do(params string[] commands)
	{
		foreach (var c in commands)
			GameScene.Do(c);
		return GameScene.Show();
	}

	[Fact]
	public void TitleShowsSavedBestAndCharacter()
	{
		var screen = Start("BestCount 12\nPlayerSet 3\n");
		Assert.Contains("\"Best: 12\" white", screen);
		Assert.Contains("cat: z -9 texture Player3", screen);
	}

	[Fact]
	public void RaisedSoundFlagPlaysItsClipOnceAndIsLowered()
	{
		Start();
		SoundManager.S3 = 1;
		Do("wait 0.1");
		Assert.Equal(0, SoundManager.S3);
		Assert.Equal(2, output.ToString().Split("sound: JumpSound").Length);
	}
}
