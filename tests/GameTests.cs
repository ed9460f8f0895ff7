using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays through the host as a player types: input lines in, what it shows out.</summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Host.Start();
	}

	void Play(params string[] lines) { foreach (var line in lines) Host.Run(line); }

	[Fact]
	public void ChoosingALevelOpensGameplayOnThatLevel()
	{
		Play("send MainMenu PlayButtonClicked", "send LevelSelection LevelButtonClicked 2", "send Gameplay OkButtonClicked");
		Assert.Contains("text=\"Level 3\"", Host.Show("LevelText"));
		Assert.StartsWith("Level3: active", Host.Show("Level3"));
		Assert.DoesNotContain("Exception", output.ToString());
	}
}
