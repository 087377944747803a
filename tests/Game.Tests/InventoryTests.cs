/*
 * Exercises the inventory of a single-player game: reloading a character, opening and closing,
 * tooltips, the equip rules of slots 36 to 44, stacks, storage pages, droids and gathering. Enter
 * takes the menu path into the game, F reads a GameScript field by name through reflection from
 * the Game instance, and Slot and Stored index the inventory and storage arrays it returns. Errors
 * counts the log lines written when InitError finds no receiver, giving a running count of error
 * pop-ups within a test. Tests click slots on layer 16 and compare GEARSTAT, equippedIDs and these
 * arrays before and after.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class InventoryTests : World {
	// The game's statics outlive a scene, as in Unity; each test starts with the menus closed.
	public InventoryTests(){
		GameScript.inventoryOpen = false;
		GameScript.pausing = false;
		GameScript.dead = false;
		GameScript.talking = false;
	}

	static object F(string name){
		// Static fields are found as well; the value comes back boxed, so ints are cast or
		// compared as objects.
		return typeof(GameScript).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(Game);
	}
	static Item Slot(int i){ return ((Item[])F("inventory"))[i]; }
	static Item Stored(int i){ return ((Item[])F("storage"))[i]; }
	/// <summary>
	/// Counts exact matches only, from the start of the log.
	/// </summary>
	static int Errors(){ return Engine.Log.Count(l => l == "SendMessage InitError has no receiver!"); }

	static void Enter(){
		Run("click bPlay", "click bs0", "click bCreate", "wait 1", "click bSingleplayer", "wait 3");
	}

	[Fact]
	public void AwakeLoadsTheCharacterWithItsWornGearStats(){
		Enter();
		Assert.Equal(Menuu.curName, Text("txtName[0]"));
		Assert.Equal(GameScript.maxhp + "/" + GameScript.maxhp, Text("txtHP[0]"));
		// Puts the weapon 300 from slot 0 into slot 36, then closes the inventory.
		Run("give 300", "button Inventory", "click 0 layer=16", "click 36 layer=16", "button Cancel");
		int[] armed = (int[])GameScript.GEARSTAT.Clone();
		GameScript first = Game;
		// Quits to the menu and enters again, which builds a new GameScript.
		Run("button Cancel", "click bQuit", "wait 1", "click bPlay", "click bs0", "wait 1", "click bSingleplayer", "wait 3");
		Assert.NotSame(first, Game);
		Assert.Equal(300, Slot(36).id);
		// The stats of the worn weapon are counted again after loading.
		Assert.Equal(armed, GameScript.GEARSTAT);
		Assert.True(armed.Sum() > 0);
		NoErrors();
	}

	[Fact]
	public void InventoryOpensAndCancelClosesItDroppingTheHeldItem(){
		Enter();
		Run("give 300", "button Inventory");
		Assert.True(GameScript.inventoryOpen);
		Assert.Equal("0/10", Text("txtEXP[0]"));
		// Storage is opened by message; one Inventory press then closes storage and the inventory
		// together.
		Camera.main.gameObject.SendMessage("Storage");
		Run("button Inventory");
		Assert.False(Engine.Find("menuStorage").activeSelf);
		Assert.False(GameScript.inventoryOpen);
		// The weapon is held when Cancel closes the inventory.
		Run("button Inventory", "click 0 layer=16", "button Cancel");
		Assert.False(GameScript.inventoryOpen);
		Assert.False(Engine.Find("inventoryMain").activeSelf);
		Assert.Equal(0, ((Item)F("holdingItem")).id);
		// The held item is dropped, not put back in slot 0.
		Assert.Equal(0, Slot(0).id);
		NoErrors();
	}

	[Fact]
	public void PointingAtSlotsShowsTheirTooltips(){
		Enter();
		Run("give 300", "button Inventory", "point 0 layer=16");
		Assert.Equal("Aetherblade", Text("itemName"));
		Run("point 5 layer=16");
		Assert.False(Engine.Find("hoverItem").activeSelf);
		Run("point 0 tag=sd layer=16");
		Assert.Equal("Upgrade Lv.2", Text("txtHoverStat[0]"));
		// Points at slot 0 of every other tag only to check that nothing is logged.
		foreach(string tag in new[] { "craft", "mod", "alchemy", "storage", "quest", "stat", "gather", "combat", "recipe", "planet" })
			Run("point 0 tag=" + tag + " layer=16");
		Run("point diff tag=difficulty layer=0");
		Assert.StartsWith("Stronger Enemies", Text("itemDesc"));
		// a recipe shows its item: the gear forge's book on pages 1 and 3, then the alchemy book
		Run("send \"Main Camera\" GearForge", "click bRecipe", "point 0 tag=recipe layer=16");
		Assert.Equal("Aetherblade", Text("itemName"));
		// Two presses go from page 1 to page 3.
		Run("click bRecUp", "click bRecUp", "point 3 tag=recipe layer=16");
		Assert.Equal("Wolt's Thunder", Text("itemName"));
		Assert.Equal("+1", Text("itemStat[0]"));
		Run("button Inventory", "send \"Main Camera\" Alchemy", "click bRecipe", "point 6 tag=recipe layer=16");
		Assert.Equal("Mana Pack I", Text("itemName"));
		Assert.Equal(300, Slot(0).id);
		NoErrors();
	}

	[Fact]
	public void EquipRulesOfSlots36To44(){
		Enter();
		Run("give 300", "give 900", "give 1000", "button Inventory");
		int[] stat = (int[])GameScript.GEARSTAT.Clone();
		// The weapon is refused by slot 37, then accepted by 36.
		Run("click 0 layer=16", "click 37 layer=16");
		Assert.Equal(1, Errors());
		Run("click 36 layer=16");
		int[] armed = (int[])GameScript.GEARSTAT.Clone();
		Assert.Equal(300, Slot(36).id);
		Assert.Equal(300, GameScript.equippedIDs[0]);
		Assert.True(GameScript.GEARSTAT[0] > stat[0]);
		// a ring cannot go into a droid slot, nor a droid into a ring slot
		Run("click 1 layer=16", "click 42 layer=16", "click 40 layer=16", "click 6 layer=16", "click 41 layer=16");
		Assert.Equal(3, Errors());
		Run("click 43 layer=16");
		Assert.Equal(900, Slot(40).id);
		Assert.Equal(1000, Slot(43).id);
		Assert.Equal(1, F("droidCount"));
		// swapping a wrong item into a worn slot leaves both where they were
		Run("click 43 layer=16", "click 36 layer=16");
		Assert.Equal(4, Errors());
		Assert.Equal(300, Slot(36).id);
		// taking the weapon off takes its stats off
		int[] worn = (int[])GameScript.GEARSTAT.Clone();
		Run("click 44 layer=16", "click 36 layer=16", "click 2 layer=16");
		Assert.Equal(0, GameScript.equippedIDs[0]);
		// Weapon off: current stats minus the armed ones plus the first ones, so only the weapon's
		// share is gone.
		Assert.Equal(worn.Select((w, i) => w - armed[i] + stat[i]), GameScript.GEARSTAT);
		// helm 700 gives what its twin, armour 800, gives
		int[] bare = (int[])GameScript.GEARSTAT.Clone();
		Run("give 700", "click 0 layer=16", "click 38 layer=16");
		// The helm in slot 38 adds 1, 2 and 1 to the first three stats.
		Assert.Equal(new[]{ 1, 2, 1, 0, 0, 0 }, GameScript.GEARSTAT.Select((g, i) => g - bare[i]));
		NoErrors();
	}

	[Fact]
	public void StacksSplitTakeOneCombineTo9999AndDrop(){
		Enter();
		Run("give 52 9980", "give 101 7", "button Inventory");
		// the hand gets the larger half; a right click puts one back
		Run("rclick 1 layer=16");
		Assert.Equal(3, Slot(1).q);
		// A right click on empty slot 5 puts one there, leaving 3 in hand.
		Run("rclick 5 layer=16");
		Assert.Equal(1, Slot(5).q);
		Assert.Equal(3, ((Item)F("holdingItem")).q);
		// 3 back make 6 in slot 1; half of 9980, 4990, goes to slot 2; the 5009 given top slot 0
		// up to 9999; the 4990 lifted again stay in hand on the full slot 0.
		Run("click 1 layer=16", "rclick 0 layer=16", "click 2 layer=16", "give 52 5009", "click 2 layer=16", "click 0 layer=16");
		Assert.Equal(6, Slot(1).q);
		Assert.Equal(9999, Slot(0).q);
		Assert.Equal(4990, ((Item)F("holdingItem")).q);
		// A click on layer 17 throws the held stack away.
		Run("click floor layer=17");
		Assert.Equal(0, ((Item)F("holdingItem")).id);
		Assert.Equal(0, Slot(2).id);
		// shift-click into the gear forge
		Camera.main.gameObject.SendMessage("GearForge");
		// The six 101s go to craft slot 0 with shift held.
		Run("hold LeftShift", "click 1 layer=16", "release LeftShift");
		Assert.Equal(101, ((Item[])F("craft"))[0].id);
		Assert.Equal(6, ((Item[])F("craft"))[0].q);
		NoErrors();
	}

	[Fact]
	public void PickingUpStacksTo9999ThenFillsTheFirstFreeSlot(){
		Enter();
		Run("give 52 9990", "give 1000", "give 52 20", "give 300");
		// 9999 in slot 0: 9 of the 20 top it up and 11 go to slot 1.
		Assert.Equal(9999, Slot(0).q);
		Assert.Equal(52, Slot(1).id);
		Assert.Equal(11, Slot(1).q);
		Assert.Equal(300, Slot(2).id);
		Assert.Equal(1000, Slot(6).id);
		// Item 52 counts as credits: 9999 + 11 = 10010.
		Assert.Equal(10010, Game.GetCredits());
		Game.RemoveCredits(10000);
		// Removing 10000 empties slot 0 and takes 1 from slot 1.
		Assert.Equal(0, Slot(0).id);
		Assert.Equal(10, Slot(1).q);
		Camera.main.gameObject.SendMessage("AddChip", new PackageChip(3, new GameObject("chip")));
		Assert.Contains(3, (int[])F("combatChips"));
		NoErrors();
	}

	[Fact]
	public void StoragePagesUnlockByPaidUpgrades(){
		Enter();
		Run("give 52 3000", "give 5 7");
		Camera.main.gameObject.SendMessage("Storage");
		Assert.True(Engine.Find("menuStorage").activeSelf);
		Assert.Equal("2500", Text("txtStorageCost[0]"));
		// Page 2 is still locked, so the page stays 0 and the item 5 goes to storage slot 0.
		Run("click page2", "hold LeftShift", "click 1 layer=16", "release LeftShift");
		Assert.Equal(0, (int)F("curStoragePage"));
		Assert.Equal(5, Stored(0).id);
		Run("click 0 tag=storage layer=16", "click page1", "click 3 tag=storage layer=16");
		// Slot 3 of page 1 is storage index 33.
		Assert.Equal(5, Stored(33).id);
		Run("click bStorageU", "click page2");
		Assert.Equal(2, (int)F("curStoragePage"));
		// The upgrade cost 2500: 3000 − 2500 = 500.
		Assert.Equal(500, Game.GetCredits());
		Assert.Equal("5000", Text("txtStorageCost[0]"));
		Run("click bStorageU");
		// 500 is short of the next 5000, so the upgrade is refused and the level stays 2.
		Assert.Equal(1, Errors());
		Assert.Equal(2, (int)F("storageLevel"));
		NoErrors();
	}

	[Fact]
	public void DroidButtonActivatesTheFirstIdleDroid(){
		Enter();
		// Droid 1000 is worn in slot 43 and 1001 in 44.
		Run("give 1000", "give 1001", "button Inventory", "click 6 layer=16", "click 43 layer=16", "click 7 layer=16", "click 44 layer=16", "button Cancel");
		GameScript.hoveringobj = true;
		Run("button Droid");
		// The first press activates entry 1, the second entry 2.
		Assert.Equal(new[] { false, true, false }, Game.activated.Take(3));
		Run("button Droid");
		Assert.True(Game.activated[2]);
		// a droid put away to storage is no longer active; the next one in its slot can be
		Camera.main.gameObject.SendMessage("Storage");
		// 1000 goes to storage, 1001 is moved from 44 to 43, and Droid is pressed again.
		Run("hold LeftShift", "click 43 layer=16", "release LeftShift", "click 44 layer=16", "click 43 layer=16", "button Droid");
		Assert.Equal(3, Engine.Log.Count(l => l == "SendMessage Activate has no receiver!"));
		GameScript.hoveringobj = false;
		NoErrors();
	}

	[Fact]
	public void ShipDroidsGatherAndUpgradeWithCredits(){
		// Seeded before entering, so the gathering repeats from run to run.
		UnityEngine.Random.InitState(1);
		Enter();
		Run("add Gatherer GatherNPCScript", "wait 15");
		Item[] gathered = (Item[])F("gatherStorage");
		Assert.Equal(51, gathered[0].id);
		// An idle copy that goes leaves the loops to the first one: a new copy starts none.
		Run("add Idle GatherNPCScript");
		UnityEngine.Object.Destroy(Engine.Find("Idle"));
		int q = gathered[0].q;
		Run("add Third GatherNPCScript");
		// The third copy adds nothing to the stored amount.
		Assert.Equal(q, gathered[0].q);
		Run("give 52 600");
		Camera.main.gameObject.SendMessage("Gather");
		Assert.True(Engine.Find("menuGather").activeSelf);
		Run("click 0 tag=sd layer=16");
		Assert.Equal(2, GameScript.shipDroid[0]);
		// The upgrade cost 500 of the 600.
		Assert.Equal(100, Game.GetCredits());
		Run("click 0 tag=sd layer=16");
		Assert.Equal(2, GameScript.shipDroid[0]);
		Assert.Equal(1, Errors());
		Run("hold LeftShift", "click 0 tag=gather layer=16", "release LeftShift");
		// Shift-click takes the gathered 51s to slot 1, as slot 0 holds the credits.
		Assert.Equal(0, gathered[0].id);
		Assert.Equal(51, Slot(1).id);
		NoErrors();
	}

	[Fact]
	public void AtMostThreeDroidsAndDroidsFromStorageAreNotCounted(){
		Enter();
		Run("give 1000", "give 1001", "give 1002", "give 1003", "button Inventory");
		// Droids from slots 6, 7 and 8 fill slots 42, 43 and 44.
		Run("click 6 layer=16", "click 42 layer=16", "click 7 layer=16", "click 43 layer=16", "click 8 layer=16", "click 44 layer=16");
		Assert.Equal(3, F("droidCount"));
		Run("click 9 layer=16", "click 0 layer=16");
		Assert.Equal(1, Errors());
		// The refused fourth droid is still in hand: it is swapped into 42 for 1000, 1000 goes to
		// slot 10, then 1003 to slot 11, leaving two droids counted.
		Run("click 42 layer=16", "click 10 layer=16", "click 42 layer=16", "click 11 layer=16");
		Assert.Equal(1000, Slot(10).id);
		Assert.Equal(1003, Slot(11).id);
		Assert.Equal(2, F("droidCount"));
		// a droid taken out of storage goes to the backpack, not to a droid slot
		Camera.main.gameObject.SendMessage("Storage");
		// 1003 goes to storage and comes back with shift held.
		Run("hold LeftShift", "click 11 layer=16", "click 0 tag=storage layer=16", "release LeftShift");
		Assert.Equal(1003, Slot(0).id);
		Assert.Equal(2, F("droidCount"));
		NoErrors();
	}

	[Fact]
	public void ShiftClickingARingToStorageKeepsTheRaceAndTakesItsStatsOff(){
		// a character of race 2, variant 1, as chosen on the create screen
		Run("click bPlay", "click bs0");
		// Set directly between the create screen's clicks.
		Menuu.curRace = 2;
		Menuu.curVariant = 1;
		Run("click bCreate", "wait 1", "click bSingleplayer", "wait 3");
		Assert.Equal(2, GameScript.equippedIDs[4]);
		int[] bare = (int[])GameScript.GEARSTAT.Clone();
		// a ring modded with Strength (aspect 201) Lv.2 and aspect 213 Lv.1
		Run("give 900");
		// Modded after it is given and before it is worn.
		Slot(0).aspect[0] = 201; Slot(0).aspectLvl[0] = 2; Slot(0).aspect[1] = 213; Slot(0).aspectLvl[1] = 1;
		Run("button Inventory", "click 0 layer=16", "click 40 layer=16");
		// Aspect 213 at Lv.1 shows as 1 in MODS[13].
		Assert.Equal(1, GameScript.MODS[13]);
		Camera.main.gameObject.SendMessage("Storage");
		Run("hold LeftShift", "click 40 layer=16", "release LeftShift");
		Assert.Equal(900, Stored(0).id);
		// Race and variant stay in entries 4 and 5 after the ring is stored.
		Assert.Equal(2, GameScript.equippedIDs[4]);
		Assert.Equal(1, GameScript.equippedIDs[5]);
		// The ring's stats and mods are taken off in full.
		Assert.Equal(bare, GameScript.GEARSTAT);
		Assert.Equal(0, GameScript.MODS[13]);
		NoErrors();
	}
}
