// The host's part: starts the game as Unity would, at build index 0, and plays the commands typed
// or read from the file named as the argument.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.PrefsFile = "PlayerPrefs.txt";
		Scenes.Register();
		Application.LoadLevel(0);
		Host.Frames(1);
		Commands.Run(args.Length > 0 ? File.OpenText(args[0]) : Console.In);
	}
}
