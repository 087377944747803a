/*
 * Plays single-player games to check building on the ship grid, combat mode and mana, ailments,
 * death and loot chests, save and reload, the pause menu and the last stand. Start is the command
 * list that creates a character and enters the game. F and Set access GameScript instance fields
 * by reflection. The constructor clears the static combat flag so it does not carry over between
 * tests. CatchErrors records error messages and Hover puts the build cursor on a cell.
 */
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

	// Receives what Error shows, in place of the txtError prefab's own script.
	class ErrorText : MonoBehaviour { public static string last; void InitError(string t){ last = t; } }
	/// <summary>
	/// The component is added to the loaded prefab, so each error text made from it carries
	/// ErrorText. last is cleared first so only new messages count.
	/// </summary>
	static void CatchErrors(){ ErrorText.last = null; ((GameObject)Resources.Load("txtError")).AddComponent<ErrorText>(); }

	/// <summary>
	/// The grid is looked up on each use because quitting to the menu reloads the scene.
	/// </summary>
	static ChunkWorld Tiles { get { return Engine.Find("TileManager").GetComponent<ChunkWorld>(); } }
	// The hover block's own script (not in src) follows the pointer; here it is put on the cell.
	static void Hover(float x, float y){ Game.hoverBuild.transform.position = new Vector3(x, y, 0); }

	[Fact]
	public void J12_BuildModePlacesAndRemovesBlocksAndTheShipIsSaved(){
		Run(Start);
		Run("give 2000 5", "key B", "button UseItem1");
		Assert.True(GameScript.buildMode);
		Hover(2, 2);
		// A cursor at (2, 2) places a block into grid[16,16], and the stack drops from 5 to 4.
		Run("click cell", "wait 0.2");
		Assert.Equal(2000, Tiles.grid[16,16]);
		Assert.Equal("4", Text("txtQ[0]"));
		// Four units right, at (6, 2), is the next cell, grid[17,16]. A right click removes the
		// block just placed there.
		Hover(6, 2);
		Run("click cell", "wait 0.2", "rclick cell", "wait 0.2");
		Assert.Equal(0, Tiles.grid[17,16]);
		// Quitting and loading slot 0 again shows the grid was saved: the kept block is back and
		// the removed one stays empty.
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
		// Each skill used in combat mode costs 5 mana.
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
		// After 3 s the frost has run out and its text is gone.
		Assert.Equal(0, GameScript.frost);
		Assert.Null(Text("txtFrost[0]"));
		int taken = Menuu.characterStat[7];
		Engine.Call(Game.gameObject, "Burned", 2);
		Run("wait 1.5");
		// Burn 2 adds 2 to characterStat[7] within 1.5 s, and poison 2 later adds 2 more.
		Assert.Equal(taken + 2, Menuu.characterStat[7]);
		Engine.Call(Game.gameObject, "Poisoned", 2);
		Run("wait 0.1");
		Assert.Equal("POISON 1%", Text("txtPoison[0]"));
		Run("wait 3");
		Assert.Equal(taken + 4, Menuu.characterStat[7]);
		Assert.Null(Text("txtPoison[0]"));
		NoErrors();
	}

	// Dies with seed 2 and gives the chest that shows.
	static int Die(){
		Random.InitState(2);
		Run(Start);
		// The first 99 hit leaves 1 hp through the last stand, and the second one kills.
		Engine.Call(Game.gameObject, "TD", 99);
		Engine.Call(Game.gameObject, "TD", 99);
		Assert.True(GameScript.dead);
		Run("wait 3");
		Assert.True(Game.menuDeath.activeSelf);
		// Returns the first visible chest, or -1 if none is visible.
		return System.Array.FindIndex(Game.lootChestObj, o => o.activeSelf);
	}

	[Fact]
	public void J24_DeathShowsChestsAndAChestWritesItsUnlock(){
		int c = Die();
		Assert.Equal(100, F<int[,]>("CHESTLOOT")[c,0]);
		// Two clicks do not open the chest. The third shows the unlock and saves uR0 as 2, up from
		// race 0's 1.
		Run("click p" + c, "click p" + c);
		Assert.Equal(1, Menuu.unlockedRace[0]);
		Run("click p" + c, "wait 1");
		Assert.Equal("NEW VARIANT UNLOCKED", Text("txtUnlockedType[1]"));
		Assert.Equal(2, PreviewLabs.PlayerPrefs.GetInt("uR0"));
		Run("click bAccept");
		Assert.False(Game.menuUnlocked.activeSelf);
		Run("click bMainMenu", "wait 2");
		// The main menu button reloads level 0.
		Assert.Equal(0, Engine.loadedLevel);
		NoErrors();
	}

	// Race 3's chest is a one-in-four roll, as its neighbours' are.
	[Fact]
	public void TheRace3ChestIsRolledNotAlwaysGiven(){
		Random.InitState(5);
		Run(Start);
		F<int[]>("tempCharacterStat")[5] = 10;
		int[,] loot = F<int[,]>("CHESTLOOT");
		int given = 0;
		for(int i = 0; i < 12; i++){
			// Each round clears CHESTLOOT and recalculates it. With seed 5, race 3 must show up in
			// some of the twelve rounds but not all of them.
			System.Array.Clear(loot, 0, loot.Length);
			Engine.Call(Game.gameObject, "CalculateChests");
			foreach(int id in loot) if(id == 3) given++;
		}
		Assert.InRange(given, 1, 11);
		NoErrors();
	}

	[Fact]
	public void AnEmptiedChestIsHiddenAndOpensNoMore(){
		int c = Die();
		// The chest is clicked in rounds of three, at most 10 rounds, until it hides.
		for(int i = 0; i < 10 && Game.lootChestObj[c].activeSelf; i++)
			Run("click p" + c, "click p" + c, "click p" + c, "wait 1", "click bAccept");
		Assert.False(Game.lootChestObj[c].activeSelf);
		int race = PreviewLabs.PlayerPrefs.GetInt("uR0");
		// Clicks on the hidden chest show no unlock and leave uR0 unchanged.
		Run("click p" + c, "click p" + c, "click p" + c, "wait 1");
		Assert.False(Game.menuUnlocked.activeSelf);
		Assert.Equal(race, PreviewLabs.PlayerPrefs.GetInt("uR0"));
		NoErrors();
	}

	[Fact]
	public void J25_QuitAndStartAgainGivesBackTheCharacter(){
		Run(Start);
		Run("give 5 7", "give 300", "give 6 4", "button Inventory", "click 1 layer=16", "click 36 layer=16", "button Inventory");
		Engine.Call(Game.gameObject, "Storage");
		Run("click 2 layer=16", "click 0 tag=storage layer=16", "button Inventory", "wait 0.5");
		// These values are changed before quitting and zeroed after, so the reload must take them
		// from the save.
		GameScript.playerBaseStat[2] = 4;
		Menuu.characterStat[0] = 9;
		string quest = Text("txtQuestName[0]");
		Run("button Cancel", "click bQuit", "wait 2");
		Assert.Equal(0, Engine.loadedLevel);
		GameScript.playerBaseStat[2] = 0;
		Menuu.characterStat[0] = 0;
		Run("click bPlay", "click bs0", "wait 2");
		Assert.Equal("7", Text("txtQ[0]"));
		Assert.Equal(300, GameScript.equippedIDs[0]);
		Assert.Equal(6, F<Item[]>("storage")[0].id);
		Assert.Equal(4, GameScript.playerBaseStat[2]);
		Assert.Equal(9, Menuu.characterStat[0]);
		Assert.Equal(quest, Text("txtQuestName[0]"));
		NoErrors();
	}

	[Fact]
	public void ClosingTheWindowSavesAndFlushesAtOnce(){
		Run(Start);
		Run("give 5 7");
		Application.Quit();
		Engine.Frame();
		string saved = System.IO.File.ReadAllText(PreviewLabs.PlayerPrefs.FilePath);
		// Keys are the character number followed by inventory index 0, so character 0 writes
		// "00id" as 5 and "00q" as 7 on quit.
		Assert.Contains("\t" + Menuu.curChar + "0id\t5", saved);
		Assert.Contains("\t" + Menuu.curChar + "0q\t7", saved);
		NoErrors();
	}

	[Fact]
	public void J26_PauseMenuResumesAndChangesOptions(){
		Run(Start);
		Run("button Cancel");
		Assert.True(GameScript.pausing);
		Assert.Equal(0f, Time.timeScale);
		// Pausing sets the time scale to 0. Music goes from 1 to 2 and sound from 2 to 0, as in
		// the main menu.
		Run("click bHigherM", "click bLowerS", "click bLowerS", "click bFullscreen");
		Assert.Equal("2", Text("txtMusic[0]"));
		Assert.Equal("0", Text("txtSound[0]"));
		Assert.Equal("Fullscreen: ON", Text("txtfullscreen[0]"));
		Run("click bResume");
		Assert.False(GameScript.pausing);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}

	[Fact]
	public void CombatNeedsAWeaponInSlot36AndSkillsNeedTheirManaCost(){
		Run(Start);
		Run("button CombatMode", "wait 0.5");
		// Without a weapon in slot 36, combat mode does not start.
		Assert.False(GameScript.combatMode);
		Run("give 300", "button Inventory", "click 0 layer=16", "click 36 layer=16", "button Inventory", "button CombatMode", "wait 0.5");
		Assert.True(GameScript.combatMode);
		GameScript.mana = 4;
		// With 4 mana, below the skill cost of 5, neither skill fires.
		Run("button UseItem1", "button UseItem2");
		Assert.Equal(4, GameScript.mana);
		// A right click leaves combat mode and hides the skill bar.
		Run("rclick x", "wait 0.5");
		Assert.False(GameScript.combatMode);
		Assert.False(Game.skillBar.activeSelf);
		// The immediate exit hides the skill bar too.
		Run("button CombatMode", "wait 0.5", "send \"Main Camera\" ExitCM3");
		Assert.False(GameScript.combatMode);
		Assert.False(Game.skillBar.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TheLastStandSavesFromAbove1HpOnceIn5Seconds(){
		Run(Start);
		// Full hp is 3, and a 99 hit leaves 1 hp instead of killing.
		Assert.Equal(3, GameScript.hp);
		Engine.Call(Game.gameObject, "TD", 99);
		Assert.Equal(1, GameScript.hp);
		// After 6 s the last stand saves again. 2 s later hp is back at 3, and a third hit within
		// 5 s of the last save kills.
		Run("wait 6");
		Engine.Call(Game.gameObject, "TD", 99);
		Assert.Equal(1, GameScript.hp);
		Run("wait 2");
		Assert.Equal(3, GameScript.hp);
		Engine.Call(Game.gameObject, "TD", 99);
		Assert.True(GameScript.dead);
		Assert.Equal(0, GameScript.hp);
		NoErrors();
	}

	[Fact]
	public void BuildModeOnlyInTheShipAndOneShipDroidBlock(){
		Run(Start);
		CatchErrors();
		Run("add droid GatherNPCScript", "give 2107 2", "key B", "button UseItem1");
		Hover(2, 2);
		Run("click cell");
		// The added droid counts as the one allowed, so placing 2107 fails with this message, the
		// special grid stays empty and both blocks are kept.
		Assert.Equal("Cannot have more than one of these!", ErrorText.last);
		Assert.Equal(0, Tiles.gridSpecial[16,16]);
		Assert.Equal("2", Text("txtQ[0]"));
		Run("key B");
		// With inShip false, pressing B does not enter build mode and shows the ship error.
		Set("inShip", false);
		Run("key B");
		Assert.False(GameScript.buildMode);
		Assert.Equal("This is not your ship!", ErrorText.last);
		NoErrors();
	}
}
