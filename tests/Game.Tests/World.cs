// Test helper: a fresh world for each test, with its own PlayerPrefs file, the start's scenes
// and scene 0 loaded; commands go through the start as a player's would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable {
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	static Dictionary<FieldInfo, object> statics;

	protected World(){
		Engine.Reset();
		RestoreStatics();
		PreviewLabs.PlayerPrefs.FilePath = prefs;
		Host.Scenes();
		Engine.LoadScene(0);
		Engine.Frame();
	}

	// The game's static fields outlive a scene, as in Unity; each test starts from their first values.
	static void RestoreStatics(){
		IEnumerable<FieldInfo> fields = typeof(GameScript).Assembly.GetTypes()
			.Where(t => t.Namespace == null && !t.Name.Contains("<"))
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly);
		if(statics == null) statics = fields.ToDictionary(f => f, f => Copy(f.GetValue(null)));
		else foreach(KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, Copy(s.Value));
	}

	static object Copy(object v){ return v is Array ? ((Array)v).Clone() : v; }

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
