// Test helper: starts the game through the start's levels on its own saved-data file and plays it as the phone
// would, tapping what the last frame drew.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "cricket-test-" + Guid.NewGuid() + ".prefs");
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter standardError = Console.Error;

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
		Console.SetError(log);
	}

	public void Dispose()
	{
		Console.SetError(standardError);
		File.Delete(prefsFile);
	}

	/// <summary>
	/// Saved data the next start finds, as if an earlier session had left it.
	/// </summary>
	protected readonly Dictionary<string, int> saved = new Dictionary<string, int>();

	protected void Start(int width = 960, int height = 640)
	{
		gui.backkeypressflag = false;
		Levels.Start(width, height);
		foreach (KeyValuePair<string, int> entry in saved)
		{
			PlayerPrefs.SetInt(entry.Key, entry.Value);
		}
		saved.Clear();
		Engine.Frame();
	}

	protected void ToMainMenu()
	{
		Start();
		Engine.Wait(6.1f);
		Engine.Frame();
	}

	protected IEnumerable<GUIDraw> Drawn(string texture)
	{
		return Engine.Drawn.Where(draw => draw.Texture == texture);
	}

	protected bool Shows(string texture)
	{
		return Drawn(texture).Any();
	}

	protected bool ShowsText(string text)
	{
		return Engine.Drawn.Any(draw => draw.Text != null && draw.Text.Contains(text));
	}

	/// <summary>
	/// Taps the middle of the last-drawn item with that texture (or, with index, the index-th one).
	/// </summary>
	protected void Tap(string texture, int index = 0)
	{
		GUIDraw draw = Drawn(texture).ElementAt(index);
		Engine.Tap(draw.Rect.x + draw.Rect.width / 2, draw.Rect.y + draw.Rect.height / 2);
		Engine.Frame();
	}

	protected void Tap(float x, float y)
	{
		Engine.Tap(x, y);
		Engine.Frame();
	}
}
