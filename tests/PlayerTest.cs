using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the player stand-in's commands, saving into a temporary folder.
/// </summary>
public abstract class PlayerTest : IDisposable
{
	protected readonly string saves = Directory.CreateTempSubdirectory().FullName;
	private readonly StringWriter output = new StringWriter();

	protected PlayerTest()
	{
		Application.persistentDataPath = saves;
		MApplication.instance.pause = false;
		MApplication.instance.currentLevel = 0;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Directory.Delete(saves, true);
	}

	protected static BaseProfile profile { get { return MApplication.instance.profile; } }

	/// <summary>
	/// Starts the game on the scene, runs the commands and returns what it printed.
	/// </summary>
	protected string Play(string scene, params string[] commands)
	{
		Player.Start(scene);
		return Run(commands);
	}

	protected string Run(params string[] commands)
	{
		foreach (string command in commands)
			Player.Execute(command);
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	/// <summary>
	/// Runs the player as its own process, with its home folder here.
	/// </summary>
	protected string RunPlayer(string commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { typeof(Player).Assembly.Location }) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["HOME"] = saves;
		using (Process player = Process.Start(start))
		{
			player.StandardInput.Write(commands);
			player.StandardInput.Close();
			string printed = player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			return printed;
		}
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Sprite(string name)
	{
		return Get<SpriteRenderer>(name).sprite.name;
	}
}
