using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Runs the start (the example program) as its own process in a fresh folder, since the engine's
/// state is static, and reads what it prints and the PlayerPrefs it saves.
/// </summary>
public class Play
{
	readonly string folder = Directory.CreateTempSubdirectory ("game").FullName;

	public string Output { get; private set; }

	/// <summary>
	/// Commands split by ';'; prefs are saved beforehand, each "type key value".
	/// </summary>
	public static Play Run (string commands, params string[] prefs)
	{
		Play play = new Play ();
		File.WriteAllLines (Path.Combine (play.folder, "PlayerPrefs.txt"), prefs.Select (p => p.Replace (' ', '\t')));
		return play.Again (commands);
	}

	public Play Again (string commands, string argument = "")
	{
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", "\"" + Path.Combine (AppContext.BaseDirectory, "Example.dll") + "\" " + argument) {
			WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true
		};
		using (Process process = Process.Start (start)) {
			process.StandardInput.Write (string.Join ("\n", commands.Split (';').Select (c => c.Trim ())) + "\n");
			process.StandardInput.Close ();
			Output = process.StandardOutput.ReadToEnd ();
			process.WaitForExit ();
		}
		return this;
	}

	/// <summary>
	/// The index-th show (from the end when negative): each object's name and the rest of its line;
	/// "scene" holds the scene's name and time scale.
	/// </summary>
	public Dictionary<string, string> Shown (int index = -1)
	{
		string[] blocks = Output.Split ("> show\n").Skip (1).ToArray ();
		Dictionary<string, string> shown = new Dictionary<string, string> ();
		foreach (string line in blocks [index < 0 ? blocks.Length + index : index].Split ('\n').TakeWhile (l => !l.StartsWith ("> ")))
			if (line != "")
				shown [line.Split (' ') [0]] = line.Substring (line.IndexOf (' ') + 1);
		return shown;
	}

	public string Pref (string key)
	{
		return File.ReadLines (Path.Combine (folder, "PlayerPrefs.txt")).Select (l => l.Split ('\t')).Single (p => p [1] == key) [2];
	}
}
