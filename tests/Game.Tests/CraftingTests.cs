/*
 * Drives the crafting stations of a started single-player game through World's scripted Run
 * commands, and checks the results by reading GameScript's fields through reflection. The
 * constructor enters the game from the menu and attaches ErrorCatcher to the cached txtError
 * prefab, so the text of each error pop-up lands in a static list that starts empty in every test.
 * Tests combine two gestures: Place moves a stack from an inventory slot into a station slot with
 * two clicks on layer 16, and Press clicks a station button repeatedly. Each test first sends a
 * station's name as a message to the Main Camera, then asserts on the craft slots, the held item
 * and the inventory.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Catches the text of each error pop-up (Error(n) sends InitError to a txtError clone).
public class ErrorCatcher : MonoBehaviour {
	/// <summary>
	/// Static, so it gathers pop-ups from every ErrorCatcher instance; the CraftingTests
	/// constructor clears it, and xUnit builds a new instance for each test.
	/// </summary>
	public static readonly List<string> Seen = new List<string>();
	void InitError(string txt){ Seen.Add(txt); }
}

public class CraftingTests : World {
	/// <summary>
	/// Enters single player through the start menu: play, first save slot, create, then waits for
	/// the scene to load.
	/// </summary>
	public CraftingTests(){
		Run("click bPlay", "click bs0", "click bCreate", "wait 1", "click bSingleplayer", "wait 3");
		// Resources.Load caches by path, so the component added below stays on the object that
		// every later load of txtError returns.
		ErrorCatcher.Seen.Clear();
		((GameObject)Resources.Load("txtError")).AddComponent<ErrorCatcher>();
	}

	static T Get<T>(string field){
		// Static is among the flags, so static fields are found too, and GetValue then ignores
		// Game; an unknown name makes GetField return null and the call throw.
		return (T)typeof(GameScript).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(Game);
	}
	/// <summary>
	/// Slots 0 to 2 hold the inputs and slot 3 the output, going by the assertions below.
	/// </summary>
	static Item[] Craft { get { return Get<Item[]>("craft"); } }
	static Item Holding { get { return Get<Item>("holdingItem"); } }

	// Takes the stack in inventory slot inv and puts it in craft slot c of the tagged table.
	static void Place(int inv, int c, string tag = "craft"){
		// Inventory slots are pointed at as Untagged and station slots by the station's tag, both
		// on layer 16.
		Run("click " + inv + " tag=Untagged layer=16", "click " + c + " tag=" + tag + " layer=16");
	}
	/// <summary>
	/// Clicks the button n times, 12 unless given, with each click in its own Run call.
	/// </summary>
	static void Press(string b, int n = 12){
		for(int i = 0; i < n; i++) Run("click " + b);
	}

	[Fact]
	public void GearForgeTurnsThreeEmblemsIntoTheGearOfTheirSet(){
		// The three emblems fill inventory slots 0 to 2 as 111, 101, 121, so Place copies that
		// order into craft slots 0 to 2.
		Run("give 111", "give 101", "give 121", "send \"Main Camera\" GearForge");
		Place(0, 0); Place(1, 1); Place(2, 2);
		Press("bCraft");
		// Order b,a,c of the set {101,111,121} is entry 2 of 300,350,400,450,500,550.
		Assert.Equal(400, Craft[3].id);
		// All three inputs are used up, so each id is 0.
		Assert.Equal(0, Craft[0].id + Craft[1].id + Craft[2].id);
		// The output blocks crafting until it is taken.
		Assert.False(Get<bool>("canCraft"));
		// The ultimate forge takes Lv.10 gear in slot 0 and a prism in slot 2: 400 with 90 gives 413.
		Run("click 3 tag=craft layer=16", "click 0 tag=Untagged layer=16", "button Inventory", "give 90");
		Get<Item[]>("inventory")[0].exp = 100000;
		Run("send \"Main Camera\" UltimateForge");
		// The gear is back in inventory slot 0 and the prism 90 fell into slot 1, so Place(1, 2)
		// puts the prism in craft slot 2.
		Place(0, 0); Place(1, 2);
		Press("bCraft");
		Assert.Equal(new[] { 0, 0, 413 }, new[] { Craft[0].id, Craft[2].id, Craft[3].id });
		NoErrors();
	}

	[Fact]
	public void AlchemyResultFollowsTheSlotOrder(){
		// Each stack has two, so a craft leaves one behind in each input slot.
		Run("give 11 2", "give 21 2", "give 31 2", "send \"Main Camera\" Alchemy");
		Place(0, 0, "alchemy"); Place(1, 1, "alchemy"); Place(2, 2, "alchemy");
		Press("bCraftAlch");
		// 11,21,31 gives 60 x1-3; one of each input is used.
		Assert.Equal(60, Craft[3].id);
		Assert.InRange(Craft[3].q, 1, 3);
		Assert.Equal(1, Craft[0].q);
		// Take the output, then swap 11 and 21: 21,11,31 gives 62.
		Run("click 3 tag=alchemy layer=16", "click 5 tag=Untagged layer=16");
		// Lifts 11 from slot 0, drops it on slot 1 to lift 21 in exchange, then puts 21 into the
		// empty slot 0.
		Run("click 0 tag=alchemy layer=16", "click 1 tag=alchemy layer=16", "click 0 tag=alchemy layer=16");
		Assert.Equal(new[] { 21, 11, 31 }, new[] { Craft[0].id, Craft[1].id, Craft[2].id });
		Press("bCraftAlch");
		Assert.Equal(62, Craft[3].id);
		// The remaining one of each input is used, emptying all three slots.
		Assert.Equal(0, Craft[0].id + Craft[1].id + Craft[2].id);
		NoErrors();
	}

	[Fact]
	public void CraftSlotsRefuseDuplicatesAndMixedTiers(){
		Run("give 101", "send \"Main Camera\" GearForge");
		Place(0, 0);
		// The second 101 lands in the now empty inventory slot 0.
		Run("give 101");
		Place(0, 1);
		Assert.Equal(new[] { "Cannot place that there!" }, ErrorCatcher.Seen);
		Assert.Equal(101, Holding.id);
		// Puts the refused 101 back into slot 0; the 112 then goes to slot 1.
		Run("click 0 tag=Untagged layer=16", "give 112");
		Place(1, 1);
		Assert.Equal("Emblems must be the same tier!", ErrorCatcher.Seen[1]);
		Assert.Equal(0, Craft[1].id);
		// Tier 1 of another kind is taken.
		Run("click 1 tag=Untagged layer=16", "give 111");
		// 112 went back to inventory slot 1, so the new 111 is in slot 2.
		Place(2, 1);
		Assert.Equal(111, Craft[1].id);
		NoErrors();
	}

	[Fact]
	public void AnUnlockedRecipeCraftsFromTheInventory(){
		// Forging 101,111,121 unlocks the first recipe; the output goes to slot 9.
		Run("give 101", "give 111", "give 121", "send \"Main Camera\" GearForge");
		Place(0, 0); Place(1, 1); Place(2, 2);
		Press("bCraft");
		// The output goes to inventory slot 9, and a second set of emblems refills slots 0 to 2 in
		// another order.
		Run("click 3 tag=craft layer=16", "click 9 tag=Untagged layer=16", "give 121", "give 101", "give 111");
		Run("click bRecipe");
		Assert.Equal("Page 1/6", Text("txtRecipeUnlocked[0]"));
		Assert.False(Engine.Find("recipeLock[0]").activeSelf);
		Assert.True(Engine.Find("recipeLock[1]").activeSelf);
		Run("click bRecUp");
		Assert.Equal("Page 2/6", Text("txtRecipeUnlocked[0]"));
		// From page 2, one press goes to page 1 and the next wraps to page 6.
		Run("click bRecDown", "click bRecDown");
		Assert.Equal("Page 6/6", Text("txtRecipeUnlocked[0]"));
		// bRecUp wraps page 6 back to 1, where recipe 0 is unlocked.
		Run("click bRecUp", "click 0 tag=recipe layer=16");
		Assert.Equal(300, Holding.id);
		// The held 300 is the new craft; the first one stays in slot 9.
		Assert.Equal(300, Get<Item[]>("inventory")[9].id);
		Assert.Equal(0, Get<Item[]>("inventory")[0].id + Get<Item[]>("inventory")[1].id + Get<Item[]>("inventory")[2].id);
		NoErrors();
	}

	[Fact]
	public void QuickCraftWithAMaterialMissingUsesNothing(){
		// Unlocks recipe 0 directly instead of forging it first.
		Get<int[,]>("recipeUnlocked0")[0, 0] = 1;
		// Only two of the recipe's three emblems are given, 121 is missing.
		Run("give 101", "give 111", "send \"Main Camera\" GearForge", "click bRecipe", "click 0 tag=recipe layer=16");
		Assert.Equal(new[] { "Insufficient Materials!" }, ErrorCatcher.Seen);
		Assert.Equal(0, Holding.id);
		// Neither material is taken when the craft is refused.
		Assert.Equal(new[] { 101, 111 }, new[] { Get<Item[]>("inventory")[0].id, Get<Item[]>("inventory")[1].id });
		NoErrors();
	}

	[Fact]
	public void TheAlchemyBookOpensAfterBrowsingLateGearPages(){
		Run("send \"Main Camera\" GearForge", "click bRecipe", "click bRecUp", "click bRecUp", "click bRecUp", "button Inventory");
		Run("send \"Main Camera\" Alchemy", "click bRecipe");
		// The gear book was left on page 4, yet the alchemy book opens on page 1.
		Assert.Equal("Page 1/2", Text("txtRecipeUnlocked[0]"));
		// The ultimate forge's book shows its 36 locks instead of the 12 recipes.
		Run("button Inventory", "send \"Main Camera\" UltimateForge", "click bRecipe");
		Assert.Equal("Page 1/6", Text("txtRecipeUnlocked[0]"));
		Assert.True(Engine.Find("ultLocks[35]").activeInHierarchy);
		Assert.False(Engine.Find("recipeButtons").activeSelf);
		NoErrors();
	}

	[Fact]
	public void EmblemForgeTrashAndPrismTurnStacksIntoOtherItems(){
		Item[] inv = Get<Item[]>("inventory");
		// Twelve of item 21 sit in slot 0; emblem mode turns them into one 121 in hand and leaves
		// 2, so one emblem uses 10.
		Run("give 21 12", "send \"Main Camera\" EmblemForge", "click bEmblem", "click 0 tag=Untagged layer=16");
		Assert.Equal(121, Holding.id);
		Assert.Equal(2, inv[0].q);
		// Placing the emblem goes back into the emblem mode.
		Run("click 5 tag=Untagged layer=16");
		Assert.Equal(121, inv[5].id);
		Assert.True(Get<bool>("emblemForging"));
		// The three 40s go into slot 1, as slot 0 still holds the two 21s.
		Run("button Inventory", "give 40 3", "send \"Main Camera\" Trash", "click bTrasher", "click 1 tag=Untagged layer=16");
		Assert.Equal(0, inv[1].id);
		// Two 87s refill slot 1; the prism gives one 90 and leaves one 87.
		Run("button Inventory", "give 87 2", "send \"Main Camera\" Prism", "click bPrism", "click 1 tag=Untagged layer=16");
		Assert.Equal(90, Holding.id);
		Assert.Equal(1, inv[1].q);
		NoErrors();
	}

	[Fact]
	public void ModsRaiseAnAspectOfTheGearUpToLevelFive(){
		// The gear lands in slot 0 and the seven mods in slot 1.
		Run("give 300", "give 205 7", "send \"Main Camera\" NPCGearMod");
		Place(0, 0, "mod");
		Run("click 1 tag=Untagged layer=16");
		// Six presses, but the level stops at 5, so 7 − 5 = 2 mods stay in hand.
		Press("bAddMod0", 6);
		Item gear = Get<Item[]>("modSlot")[0];
		Assert.Equal(new[] { 205, 5 }, new[] { gear.aspect[0], gear.aspectLvl[0] });
		Assert.Equal(2, Holding.q);
		Assert.EndsWith(" 5", Text("txtMods[0]"));
		// Worn in the weapon slot, the aspect counts in MODS.
		Run("click 1 tag=Untagged layer=16", "click 0 tag=mod layer=16", "click 36 tag=Untagged layer=16");
		// Puts the two mods back, lifts the gear from the mod slot and wears it in slot 36.
		Assert.Equal(5, GameScript.MODS[5]);
		NoErrors();
	}
}
