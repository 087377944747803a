using System.Reflection;
using UnityEngine;
using Xunit;

public class SurvivalTests : World {
	static readonly string[] Start = { "click bPlay", "click bs0", "click bCreate", "wait 1", "click bSingleplayer", "wait 3" };

	static T F<T>(string name){
		return (T)typeof(GameScript).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Game);
	}
	static void Set(string name, object v){
		typeof(GameScript).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Game, v);
	}
	public SurvivalTests(){ GameScript.combatMode = false; }

	static ChunkWorld Tiles { get { return Engine.Find("TileManager").GetComponent<ChunkWorld>(); } }
	// The hover block's own script (not in src) follows the pointer; here it is put on the cell.
	static void Hover(float x, float y){ Game.hoverBuild.transform.position = new Vector3(x, y, 0); }

	[Fact]
	public void J12_BuildModePlacesAndRemovesBlocksAndTheShipIsSaved(){
		Run(Start);
		Run("give 2000 5", "key B", "button UseItem1");
		Assert.True(GameScript.buildMode);
		Hover(2, 2);
		Run("click cell", "wait 0.2");
		Assert.Equal(2000, Tiles.grid[16,16]);
		Assert.Equal("4", Text("txtQ[0]"));
		Hover(6, 2);
		Run("click cell", "wait 0.2", "rclick cell", "wait 0.2");
		Assert.Equal(0, Tiles.grid[17,16]);
		Run("key B", "button Cancel", "click bQuit", "wait 2", "click bPlay", "click bs0", "wait 2");
		Assert.Equal(2000, Tiles.grid[16,16]);
		Assert.Equal(0, Tiles.grid[17,16]);
		NoErrors();
	}

	[Fact]
	public void J13_CombatModeWithAWeaponAndAChipSpendsMana(){
		Run(Start);
		Run("give 300", "button Inventory", "click 0 layer=16", "click 36 layer=16", "button Inventory", "wait 10");
		Assert.Equal(300, GameScript.equippedIDs[0]);
		int before = GameScript.mana;
		Run("button CombatMode", "wait 0.5");
		Assert.True(GameScript.combatMode);
		Run("button UseItem1", "wait 0.1");
		Assert.Equal(before - 5, GameScript.mana);
		NoErrors();
	}

	[Fact]
	public void J23_AilmentsCountDownAndBurnAndPoisonHurt(){
		Run(Start);
		Engine.Call(Game.gameObject, "Frosted", 3);
		Run("wait 0.1");
		Assert.Equal("FROST 2%", Text("txtFrost[0]"));
		Run("wait 3");
		Assert.Equal(0, GameScript.frost);
		Assert.Null(Text("txtFrost[0]"));
		int taken = Menuu.characterStat[7];
		Engine.Call(Game.gameObject, "Burned", 2);
		Run("wait 1.5");
		Assert.Equal(taken + 2, Menuu.characterStat[7]);
		Engine.Call(Game.gameObject, "Poisoned", 2);
		Run("wait 0.1");
		Assert.Equal("POISON 1%", Text("txtPoison[0]"));
		Run("wait 3");
		Assert.Equal(taken + 4, Menuu.characterStat[7]);
		Assert.Null(Text("txtPoison[0]"));
		NoErrors();
	}

	[Fact]
	public void J24_DeathShowsChestsAndAChestWritesItsUnlock(){
		Random.InitState(3);
		Run(Start);
		Engine.Call(Game.gameObject, "TD", 99);
		Engine.Call(Game.gameObject, "TD", 99);
		Assert.True(GameScript.dead);
		Run("wait 3");
		Assert.True(Game.menuDeath.activeSelf);
		int c = System.Array.FindIndex(Game.lootChestObj, o => o.activeSelf);
		System.Console.WriteLine("DBG chest " + c + " " + string.Join(",", F<int[,]>("CHESTLOOT")));
		Run("click p" + c, "click p" + c, "click p" + c, "wait 1");
		Assert.True(Game.menuUnlocked.activeSelf);
		Run("click bAccept");
		Assert.False(Game.menuUnlocked.activeSelf);
		Run("click bMainMenu", "wait 2");
		Assert.Equal(0, Engine.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void J25_QuitAndStartAgainGivesBackTheCharacter(){
		Run(Start);
		Run("give 5 7", "give 300", "button Inventory", "click 1 layer=16", "click 36 layer=16", "button Inventory", "wait 0.5");
		Run("button Cancel", "click bQuit", "wait 2");
		Assert.Equal(0, Engine.loadedLevel);
		Run("click bPlay", "click bs0", "wait 2");
		Assert.Equal("7", Text("txtQ[0]"));
		Assert.Equal(300, GameScript.equippedIDs[0]);
		NoErrors();
	}

	[Fact]
	public void J26_PauseMenuResumesAndChangesOptions(){
		Run(Start);
		Run("button Cancel");
		Assert.True(GameScript.pausing);
		Assert.Equal(0f, Time.timeScale);
		Run("click bHigherM", "click bLowerS", "click bLowerS", "click bFullscreen");
		Assert.Equal("2", Text("txtMusic[0]"));
		Assert.Equal("0", Text("txtSound[0]"));
		Assert.Equal("Fullscreen: ON", Text("txtfullscreen[0]"));
		Run("click bResume");
		Assert.False(GameScript.pausing);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}
}
