using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SoundTests
{
	[Fact]
	public void RaisedFlagPlaysItsClipOnceAndIsLowered()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		var manager = new GameObject("_StaticManager");
		manager.AddComponent<AudioSource>();
		var sound = manager.AddComponent<SoundManager>();
		sound.JumpSound = new AudioClip { name = "JumpSound" };
		SoundManager.S3 = 1;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(0, SoundManager.S3);
		Assert.Equal("sound: JumpSound" + Environment.NewLine, output.ToString());
	}
}
