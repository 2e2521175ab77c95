// The start: loads the game's first level on a phone screen of the given size (default 960x640) and hands it
// the player's typed commands (tap, drag, key, wait, show, send, focus, quit), one a line on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int width = 960, height = 640;
		// The optional first argument is WIDTHxHEIGHT, for example 1280x720. A missing part makes
		// the index throw, and a non-number makes int.Parse throw.
		if (args.Length > 0)
		{
			string[] size = args[0].Split('x');
			width = int.Parse(size[0]);
			height = int.Parse(size[1]);
		}
		Levels.Start(width, height);
		string line;
		// The loop ends at the end of input or once anything sets Engine.QuitRequested, such as
		// the quit command or Application.Quit.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (!Run(line))
			{
				Console.WriteLine("unknown command: " + line);
			}
		}
		return 0;
	}

	/// <summary>
	/// Runs one command; false when it is not one.
	/// </summary>
	public static bool Run(string line)
	{
		// Splitting on a null separator array splits on any whitespace, and RemoveEmptyEntries
		// drops runs of blanks. A blank line therefore yields no words and counts as a valid
		// command that does nothing.
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return true;
		}
		switch (words[0])
		{
			case "tap":
				Engine.Tap(Number(words[1]), Number(words[2]));
				return true;
			case "drag":
				Engine.Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
				return true;
			case "key":
				// Escape is the only key name accepted, and anything else is reported as an
				// unknown command.
				if (words[1] != "escape")
				{
					return false;
				}
				Engine.Key(KeyCode.Escape);
				return true;
			case "wait":
				Engine.Wait(Number(words[1]));
				return true;
			case "show":
				// One frame runs first so that Engine.Drawn holds the GUI pass of that frame.
				Engine.Frame();
				Show();
				return true;
			case "send":
				// Words after the method are joined with single spaces into one string argument.
				// With no such words, the message is sent without an argument.
				Engine.Send(words[1], words[2], words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null);
				return true;
			case "focus":
				// Any word other than true means focus is lost.
				Engine.Focus(words[1] == "true");
				return true;
			case "quit":
				Engine.QuitRequested = true;
				return true;
		}
		return false;
	}

	static float Number(string word)
	{
		// Invariant culture makes 1.5 parse the same way in every locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		// For example, a button with texture btn at 10,20 and size 100x50 prints "button btn @ 10
		// 20 100 50", and a disabled draw gets " (disabled)" appended.
		foreach (GUIDraw draw in Engine.Drawn)
		{
			Rect r = draw.Rect;
			string where = string.Format(CultureInfo.InvariantCulture, "{0:0.#} {1:0.#} {2:0.#} {3:0.#}", r.x, r.y, r.width, r.height);
			string what = draw.Texture ?? "";
			if (!string.IsNullOrEmpty(draw.Text))
			{
				what += (what.Length > 0 ? " " : "") + "\"" + draw.Text + "\"";
			}
			Console.WriteLine(draw.Kind + " " + what + " @ " + where + (draw.Enabled ? "" : " (disabled)"));
		}
		foreach (Camera camera in Engine.EnabledCameras())
		{
			Console.WriteLine("camera " + camera.name);
		}
		foreach (Renderer renderer in Engine.VisibleRenderers())
		{
			Console.WriteLine("renderer " + renderer.name + " " + renderer.material.mainTexture.name);
		}
		foreach (AudioSource source in Engine.PlayingSounds())
		{
			Console.WriteLine("sound " + source.clip.name + (source.loop ? " (loop)" : "") + " on " + source.name);
		}
		// A line of two dashes ends each listing.
		Console.WriteLine("--");
	}
}
