/*
 * The start: it plays the host's part. It loads the level named as its argument, Splash
 * otherwise, then reads commands from standard input, one a line: wait S, press X Y, click NAME,
 * key NAME, show and quit.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Levels.Start(args.Length > 0 ? args[0] : "Splash");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.Length == 0 ? "" : words[0])
			{
			case "wait":
				Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "press":
				Engine.Press(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "click":
				if (!Engine.Click(words[1]))
				{
					Console.WriteLine("no active object " + words[1]);
				}
				break;
			case "key":
				Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				break;
			case "show":
				Show();
				break;
			case "quit":
				return;
			case "":
				break;
			default:
				Console.WriteLine("commands: wait S, press X Y, click NAME, key NAME, show, quit");
				break;
			}
		}
	}

	static void Show ()
	{
		Console.WriteLine("level " + Engine.Level);
		foreach (string drawn in Engine.Drawn)
		{
			Console.WriteLine(drawn);
		}
		foreach (GameObject gameObject in Engine.Objects)
		{
			if (gameObject.activeInHierarchy && gameObject.renderer != null)
			{
				Console.WriteLine("object " + gameObject.name + " " + gameObject.renderer.material.name + " " + gameObject.transform.position);
			}
			if (gameObject.GetComponent<AudioSource>() != null && gameObject.GetComponent<AudioSource>().isPlaying)
			{
				Console.WriteLine("audio " + gameObject.name);
			}
		}
	}
}
