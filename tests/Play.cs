using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh game: no saved progress, English, no objects left.</summary>
public abstract class Play {
	protected readonly StringWriter output = new StringWriter();

	protected Play() {
		File.Delete("playerprefs.txt");
		LocalizationManager.instance.SetLang("EN");
		Console.SetOut(output);
	}

	protected static void Start(string scene) {
		Host.Start(scene);
	}

	protected static string Level { get { return Application.loadedLevelName; } }

	protected static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	protected static string Text(string name) {
		GameObject o = Find(name);
		return o.GetComponentInChildren<Text>()?.text ?? o.GetComponent<TextMesh>().text;
	}

	protected static GameObject[] Plants(bool player) {
		return Engine.Live().Where(o => o.GetComponent<PlantCollision>() != null && (o.layer == 9) == player).ToArray();
	}

	/// <summary>Destroys one side's plants and runs the two frames the end screen needs to show.</summary>
	protected static void WipeOut(bool player) {
		foreach (GameObject plant in Plants(player)) UnityEngine.Object.Destroy(plant);
		Host.Frames(2);
	}

	protected static GameController Game { get { return Find("GameController").GetComponent<GameController>(); } }

	/// <summary>Starts the level and taps its hint away.</summary>
	protected static void PlayLevel(string level) {
		Start(level);
		while (Time.timeScale == 0) Host.Click("HintButton");
	}
}
