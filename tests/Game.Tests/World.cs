// Test helper: a fresh world for each test, with its own PlayerPrefs file, the start's scenes
// and scene 0 loaded; commands go through the start as a player's would.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable {
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected World(){
		Engine.Reset();
		PreviewLabs.PlayerPrefs.FilePath = prefs;
		Host.Scenes();
		Engine.LoadScene(0);
		Engine.Frame();
	}

	public void Dispose(){
		if(File.Exists(prefs)) File.Delete(prefs);
	}

	protected static void Run(params string[] lines){
		foreach(string l in lines) Host.Command(l);
	}

	protected static string Text(string name){
		return Engine.Texts().Where(t => t.Key == name).Select(t => t.Value).FirstOrDefault();
	}

	protected static GameScript Game { get { return Camera.main.GetComponent<GameScript>(); } }

	protected static void NoErrors(){
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
	}
}
