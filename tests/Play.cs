using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh through the example's host, with no stored values and a
/// fixed random seed, and types its lines as a player would.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		File.Delete("PlayerPrefs.txt");
		Random.InitState(7);
		Program.Start(false);
	}

	protected static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(output);
		foreach (string line in lines)
			Program.Do(line);
		System.Console.SetOut(console);
		Assert.DoesNotContain("error", output.ToString());
		return output.ToString();
	}

	/// <summary>Runs frame by frame until done, for at most that long; returns what was printed.</summary>
	protected static string RunUntil(System.Func<bool> done, float seconds)
	{
		string output = "";
		for (int i = 0; i < seconds * 50 && !done(); i++)
			output += Run("wait 0.02");
		return output;
	}

	protected static GameManager Manager { get { return MyApplication.instance.gameManager; } }

	protected static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Text(string name) { return Find<Text>(name).text; }

	/// <summary>From the menu through the shop into the race, before its countdown.</summary>
	protected static void ToRace()
	{
		Run("click btnPlay PlayGame", "wait 0.2", "click PlayBtn PlayBtnClick", "wait 0.2");
		Assert.Equal("Game", Engine.scene);
	}

	/// <summary>The share of a MySlider's images that is lit, 0 to 4.</summary>
	protected static float Gauge(string name)
	{
		float sum = 0;
		for (int i = 0; i < 4; i++)
		{
			Image image = Find<Image>(name + i);
			sum += image.enabled ? image.color.a : 0;
		}
		return sum;
	}
}
