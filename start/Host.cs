// The host's part, which Unity would do: build scenes 0 and 1, load scene 0, run frames, and
// take a player's input as commands on standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host {
	public static readonly Vector3 spawnPoint = new Vector3(4, 2, 0);

	public static void Scenes(){
		Engine.RegisterScene(0, () => {
			// The scene keeps the race, uniform and augment grid closed until one opens it.
			new GameObject("Menu").AddComponent<Menuu>().menuStuffSelect = Closed("menuStuffSelect");
			new GameObject("Main Camera"){ tag = "MainCamera" }.AddComponent<Camera>();
		});
		Engine.RegisterScene(1, () => {
			new GameObject("SpawnPoint").AddComponent<SpawnBlock>().transform.position = spawnPoint;
			GameObject tiles = new GameObject("TileManager");
			tiles.AddComponent<ChunkWorld>().saveKey = "ship";
			GameObject walls = new GameObject("WallManager");
			walls.AddComponent<ChunkWorld>().saveKey = "wall";
			GameObject cam = new GameObject("Main Camera"){ tag = "MainCamera" };
			cam.AddComponent<Camera>();
			GameScript game = cam.AddComponent<GameScript>();
			game.chunkWorldObj = tiles;
			game.TileManager = tiles;
			// The scene keeps the station menus closed until a station opens them (shift-clicks read them).
			game.menuStorage = Closed("menuStorage");
			game.menuCraft = Closed("menuCraft");
			game.menuGather = Closed("menuGather");
			// The loot chests are the chest colliders p0..p5.
			for(int i = 0; i < 6; i++) game.lootChestObj[i] = new GameObject("p" + i);
			game.WallManager = walls;
			// The scene's talking box carries MenuTalking.
			game.menuTalking = new GameObject("menuTalking");
			game.menuTalking.AddComponent<MenuTalking>();
			cam.AddComponent<MenuScript>().menuServer = Closed("menuServer");
			cam.AddComponent<CameraScript>();
			// The scene keeps the ailment labels hidden until a countdown starts (GameScript.Frosted).
			game.txtFrost = Hidden("txtFrost"); game.txtBurn = Hidden("txtBurn"); game.txtPoison = Hidden("txtPoison");
		});
	}

	static GameObject Closed(string name){
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// A hidden label with its shadow copy as its child.
	static TextMesh[] Hidden(string name){
		GameObject label = new GameObject(name + "[0]");
		GameObject shadow = new GameObject(name + "[1]");
		shadow.transform.parent = label.transform;
		label.SetActive(false);
		return new TextMesh[]{ label.AddComponent<TextMesh>(), shadow.AddComponent<TextMesh>() };
	}

	public static void Main(string[] args){
		Scenes();
		Engine.LoadScene(0);
		Engine.Frame();
		string line;
		while(!Engine.quitting && (line = Console.ReadLine()) != null){
			Command(line);
		}
		Application.Quit();
		Engine.Frame();
	}

	// Finds the object named so with that tag and layer, an active one first (a hidden one is pointed
	// at but not hit), or makes a blank one as the scene's collider when the scene has none.
	static GameObject Target(string[] w){
		string tag = w.Where(s => s.StartsWith("tag=")).Select(s => s.Substring(4)).FirstOrDefault();
		string layer = w.Where(s => s.StartsWith("layer=")).Select(s => s.Substring(6)).FirstOrDefault();
		GameObject go = Engine.All().Where(o => o.name == w[1] && (tag == null || o.tag == tag) && (layer == null || o.layer == int.Parse(layer))).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		if(go == null){
			go = new GameObject(w[1]);
			if(tag != null) go.tag = tag;
			if(layer != null) go.layer = int.Parse(layer);
		}
		return go;
	}

	public static void Command(string line){
		// A name with a space, such as "Main Camera", is written in quotes.
		string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value.Trim('"')).ToArray();
		if(w.Length == 0) return;
		switch(w[0]){
		case "click": case "rclick": case "point":
			Engine.Point(Target(w));
			if(w[0] != "point") Input.PressMouse(w[0] == "click" ? 0 : 1);
			break;
		case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
		case "hold": Input.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), true); break;
		case "release": Input.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), false); break;
		case "button": Input.PressButton(w[1]); break;
		case "type": Input.Type(line.Trim().Substring(5).Replace("\\n", "\n")); break;
		case "touch":
			if(MenuScript.player) Engine.Touch(MenuScript.player, Target(w));
			else Console.WriteLine("no player to touch with");
			break;
		case "add":
			Engine.Add(w[1], w.Skip(2).ToArray());
			break;
		case "send":
			// Numbers go as ints; otherwise the rest of the line is one string (a line for MenuTalking's Set).
			int n;
			Engine.Call(Target(w), w[2], w.Skip(3).All(s => int.TryParse(s, out n)) ? w.Skip(3).Select(s => (object)int.Parse(s)).ToArray() : new object[] { string.Join(" ", w.Skip(3)) });
			break;
		case "give":
			GameObject dropped = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("i"), MenuScript.player ? MenuScript.player.transform.position : Vector3.zero, Quaternion.identity);
			Item item = new Item(int.Parse(w[1]), w.Length > 2 ? int.Parse(w[2]) : 1, 0, 0, 0, new int[3], new int[3]);
			Camera.main.gameObject.SendMessage("AddItem", new Package(item, dropped, true));
			break;
		case "wait":
			Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
			return;
		case "show":
			foreach(var t in Engine.Texts()) Console.WriteLine(t.Key + ": " + t.Value.Replace("\n", " | "));
			return;
		default:
			Console.WriteLine("unknown command: " + w[0]);
			return;
		}
		Engine.Frame();
	}
}
