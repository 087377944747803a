/*
 * Checks world objects inside a running single-player game: item stands, the rune and gear
 * chalices, the talking box, the camera, buttons and timed props. Each test builds on the fresh
 * world from the base class, then calls Play or joins as a client before adding objects with
 * Engine.Add or "add" commands. DropCatcher is attached to the loaded "i" resource, so whatever a
 * world object spawns from it reports through the Init and Chip RPCs into static lists. The tests
 * then assert on those lists, on the currency getters and on the objects' texts and active flags.
 * Random is seeded wherever stock or tier rolls would vary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Stands in for the dropped item prefab's receivers, to read what a world object drops.
public class DropCatcher : MonoBehaviour {
	/// <summary>
	/// Static, so it survives from one test to the next; the test constructor empties it.
	/// </summary>
	public static List<int[]> items = new List<int[]>();
	public static List<int> chips = new List<int>();
	[RPC] void Init(int[] it){ items.Add(it); }
	[RPC] void Chip(int id){ chips.Add(id); }
}

/// <summary>
/// The base constructor runs first, so the scene is already loaded before the catcher lists are
/// cleared.
/// </summary>
public class WorldObjectTests : World {
	public WorldObjectTests(){
		DropCatcher.items.Clear();
		DropCatcher.chips.Clear();
	}

	static void Play(){
		// The catcher is added only after the game is running, and it is added to the loaded
		// resource itself, so only spawns after Play are caught.
		Run("click bPlay", "click bs0", "click bCreate", "wait 1", "click bSingleplayer", "wait 3");
		((GameObject)Resources.Load("i")).AddComponent<DropCatcher>();
	}

	/// <summary>
	/// Counts the error text clones now alive; they are not cleared between calls, so the count
	/// builds up within a test.
	/// </summary>
	static int Errors7(){ return Engine.All().Count(o => o.name == "txtError(Clone)"); }

	// A stand as its prefab sets it, stocked again on the server.
	static ItemStandScript Stand(string name, bool advanced, bool chip){
		// The flags are set before Awake is called by hand, so the stocking in Awake sees the kind
		// of stand being tested.
		ItemStandScript s = Engine.Add(name, "ItemStandScript").GetComponent<ItemStandScript>();
		s.isAdvanced = advanced;
		s.isChipStand = chip;
		Engine.Call(s.gameObject, "Awake");
		return s;
	}

	[Fact]
	public void W1_StandIsStockedShowsTheHoverAndSellsForCredits(){
		// A fixed seed keeps the rolled stock and cost the same on every run.
		Random.InitState(11);
		Play();
		Run("add stand ItemStandScript", "touch stand");
		ItemStandScript s = Engine.Find("stand").GetComponent<ItemStandScript>();
		Assert.True(s.hover.activeSelf);
		Assert.NotEqual("", s.txtName[0].text);
		Assert.Equal(s.txtName[0].text, s.txtName[1].text);
		int cost = int.Parse(s.txtCost[0].text);
		Assert.InRange(cost, 20, 5000);
		// 6000 is enough for any cost in the asserted 20–5000 range, so the purchase always goes
		// through.
		Run("give 52 6000");
		Game.PickUpItem(s.gameObject);
		Engine.Frame();
		Assert.Equal(6000 - cost, Game.GetCredits());
		Assert.Single(DropCatcher.items);
		Assert.Equal(s.txtName[0].text, s.txtName[1].text);
		Assert.False(s.icon.activeSelf);
		Assert.False(s.hover.activeSelf);
		// A second request to an emptied stand must neither charge again nor drop a second item.
		Run("send stand Request");
		Assert.Equal(6000 - cost, Game.GetCredits());
		Assert.Single(DropCatcher.items);
		NoErrors();
	}

	[Fact]
	public void StandTakesTrophiesForAdvancedItemsBadgesForAdvancedChipsAndCreditsForChips(){
		Random.InitState(3);
		Play();
		Run("give 52 9000", "give 59 50", "give 49 50");
		Stand("trophy", true, false).SendMessage("Request");
		Assert.Equal(9000, Game.GetCredits());
		// Only trophies drop (by 10 to 20); credits and badges stay the same, so the currency
		// follows the advanced flag.
		Assert.InRange(50 - Game.GetTrophies(), 10, 20);
		Assert.Equal(50, Game.GetBadges());
		Assert.InRange(DropCatcher.items[0][0], 730, 738);
		Stand("badge", true, true).SendMessage("Request");
		Assert.InRange(50 - Game.GetBadges(), 5, 10);
		Assert.Equal(9000, Game.GetCredits());
		Stand("chip", false, true).SendMessage("Request");
		Assert.InRange(9000 - Game.GetCredits(), 200, 5500);
		// Both chip stands spawned through the Chip RPC, the badge stand and the credit stand, and
		// so each counts once.
		Assert.Equal(2, DropCatcher.chips.Count);
		NoErrors();
	}

	[Fact]
	public void StandShortOfCurrencyGivesError7AndKeepsTheItem(){
		Random.InitState(5);
		Play();
		Run("give 52 10", "give 59 5");
		ItemStandScript s = Stand("stand", false, false);
		s.SendMessage("Request");
		// One error text per refused request, with balances unchanged and both icons still
		// showing.
		Assert.Equal(1, Errors7());
		Assert.Equal(10, Game.GetCredits());
		ItemStandScript a = Stand("adv", true, false);
		a.SendMessage("Request");
		Assert.Equal(2, Errors7());
		Assert.Equal(5, Game.GetTrophies());
		Assert.Empty(DropCatcher.items);
		Assert.True(s.icon.activeSelf && a.icon.activeSelf);
		NoErrors();
	}

	// A client's purchase, which the server makes in RequestN, rolls the item's tier as the host's does.
	[Fact]
	public void AStandSellingToAClientRollsTheTier(){
		Random.InitState(2);
		Run("click bPlay", "click bs0", "click bCreate", "wait 1");
		Network.Connect("127.0.0.1", 7777);
		Run("wait 3", "give 52 9999");
		((GameObject)Resources.Load("i")).AddComponent<DropCatcher>();
		// Up to 20 stands, stopping as soon as any caught item has a nonzero value at index 3, so
		// one unlucky roll cannot fail the test.
		for(int i = 0; i < 20 && DropCatcher.items.All(it => it[3] == 0); i++){
			GameObject s = Engine.Add("s" + i, "ItemStandScript");
			// Each stand is set to cost 10, which is what the credit check below relies on: 10 per
			// caught item.
			Engine.Call(s, "Set", new int[]{ 1, 10 });
			s.SendMessage("Request");
			// RequestN is called directly with this player, as the server does when a client buys.
			Engine.Call(s, "RequestN", Network.player);
		}
		Assert.Contains(DropCatcher.items, it => it[3] > 0);
		Assert.Equal(9999 - 10 * DropCatcher.items.Count, Game.GetCredits());
		NoErrors();
	}

	[Fact]
	public void W2_RuneChaliceCyclesItsItemsAndDropsTheOneOnShow(){
		Random.InitState(7);
		Play();
		Run("add rc RuneChalice");
		RuneChalice c = Engine.Find("rc").GetComponent<RuneChalice>();
		var seen = new HashSet<string> { c.txtValue[0].text };
		// Six one-second waits; more than two distinct texts prove the shown item changes over
		// time.
		for(int i = 0; i < 6; i++){
			Run("wait 1");
			seen.Add(c.txtValue[0].text);
		}
		Assert.StartsWith("+", seen.First());
		Assert.True(seen.Count > 2);
		string shown = c.txtValue[0].text;
		Run("touch rc");
		Assert.Single(DropCatcher.items);
		// GetItemName is private, so it is called by reflection to match the dropped item's id to
		// the text shown before the touch.
		Assert.Equal(shown.TrimStart('+'), typeof(RuneChalice).GetMethod("GetItemName", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { DropCatcher.items[0][0] }));
		Assert.False(c.icon.activeSelf);
		Assert.False(c.txtValue[0].gameObject.activeSelf);
		// A second touch after two seconds drops nothing more, and the second text keeps the last
		// item shown.
		Run("wait 2", "touch rc");
		Assert.Single(DropCatcher.items);
		Assert.Equal(shown, c.txtValue[1].text);
		NoErrors();
	}

	[Fact]
	public void W3_GearChaliceCyclesTheSlotsAndGivesItsValueToTheOneShown(){
		Play();
		GameScript.cadetValue = 100;
		GameScript.challengeLevel = 2;
		SpawnerScript.curBiome = 10;
		Run("add gc GearChalice");
		GearChalice c = Engine.Find("gc").GetComponent<GearChalice>();
		Assert.Equal("+1150 WEAPON EXP", c.txtValue[0].text);
		// Making the chalice uses up cadetValue, so a second chalice would start from 0.
		Assert.Equal(0, GameScript.cadetValue);
		Run("wait 1.1");
		Assert.Equal("+1150 SHIELD EXP", c.txtValue[1].text);
		Item[] inv = (Item[])typeof(GameScript).GetField("inventory", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
		// Slot 37 gets an item with 0 exp, so the touch while SHIELD is shown can be measured
		// exactly.
		inv[37] = new Item(601, 1, 0, 0, 0, new int[3], new int[3]);
		Run("touch gc", "wait 2", "touch gc");
		Assert.Equal("+1150 SHIELD EXP", c.txtValue[1].text);
		// The repeated touch leaves exp at 1150, so the value is given only once.
		Assert.Equal(1150, inv[37].exp);
		NoErrors();
	}

	[Fact]
	public void GearChaliceLeavesOutTheBiomeBonusFromBiome50(){
		Play();
		GameScript.cadetValue = 7;
		GameScript.challengeLevel = 1;
		SpawnerScript.curBiome = 50;
		Run("add gc GearChalice");
		// With cadetValue 7, challengeLevel 1 and biome 50, the text reads 457 exp.
		Assert.Equal("+457 WEAPON EXP", Engine.Find("gc").GetComponent<GearChalice>().txtValue[0].text);
		NoErrors();
	}

	[Fact]
	public void W4_TalkingBoxTypesTheLineAndClickShowsItWhole(){
		Play();
		Run("add talk MenuTalking", "send talk Set Hello there, cadet!", "wait 0.1");
		MenuTalking t = Engine.Find("talk").GetComponent<MenuTalking>();
		string part = t.txtTalkingText[0].text;
		// After 0.1 s only a strict prefix of the 19-character line is shown, so the text is still
		// typing.
		Assert.True(part.Length > 0 && part.Length < 19 && "Hello there, cadet!".StartsWith(part));
		Assert.True(MenuTalking.isWriting);
		Assert.False(t.bit.activeSelf);
		Run("send talk Click");
		Assert.Equal("Hello there, cadet!", t.txtTalkingText[1].text);
		Assert.False(MenuTalking.isWriting);
		Assert.True(t.bit.activeSelf);
		// A three-letter line finishes typing by itself within one second and shows the bit again.
		Run("send talk Set Bye", "wait 1");
		Assert.Equal("Bye", t.txtTalkingText[0].text);
		Assert.True(t.bit.activeSelf);
		NoErrors();
	}

	[Fact]
	public void W5_CameraFollowsThePlayerAndLeansByMode(){
		Play();
		Vector3 p = MenuScript.player.transform.position;
		Run("add far");
		Engine.Find("far").transform.position = p + new Vector3(100, -100, 0);
		// The camera settles at player +1 x, +1 y, z -5 even though the pointer is far away.
		Run("point far", "wait 3");
		Vector3 cam = Camera.main.transform.position;
		Assert.Equal(p.x + 1, cam.x, 2);
		Assert.Equal(p.y + 1, cam.y, 2);
		Assert.Equal(-5, cam.z, 2);
		GameScript.combatMode = true;
		Run("wait 3");
		// Combat mode leans the camera to +7 x; build mode, below, to +20 x and 18 below the
		// player.
		Assert.Equal(p.x + 7, Camera.main.transform.position.x, 2);
		GameScript.combatMode = false;
		GameScript.buildMode = true;
		Run("wait 3");
		Assert.Equal(p.x + 20, Camera.main.transform.position.x, 2);
		Assert.Equal(p.y + 2 - 20, Camera.main.transform.position.y, 2);
		NoErrors();
	}

	[Fact]
	public void W6_ButtonsHoverAndSwitchTheirMaterials(){
		Play();
		Run("add bm ButtonMenu", "add bs ButtonScript", "add other");
		ButtonMenu m = Engine.Find("bm").GetComponent<ButtonMenu>();
		ButtonScript b = Engine.Find("bs").GetComponent<ButtonScript>();
		Renderer r = m.GetComponent<Renderer>();
		Run("point bm");
		Assert.Same(m.buttonSelect, r.material);
		Run("point bs");
		Assert.Same(m.button, r.material);
		Assert.True(b.buttonHover.activeSelf);
		Run("point other");
		Assert.False(b.buttonHover.activeSelf);
		Run("send bm CanCraft 0");
		Assert.Same(Resources.Load("mat/forgeButton1"), r.material);
		Run("send bm CantCraft 1");
		Assert.Same(Resources.Load("mat/alchemyButton0"), r.material);
		// After PlanetNo, hovering leaves the material as it was; PlanetYes brings back a hover
		// material.
		Run("send bm PlanetNo", "point bm");
		Assert.Same(Resources.Load("mat/alchemyButton0"), r.material);
		Run("point other", "send bm PlanetYes", "point bm");
		Assert.Same(Resources.Load("mat/planetSelect"), r.material);
		NoErrors();
	}

	[Fact]
	public void W6_ScrollersDroidSpawnBubbleAndBombRunOnTheirClocks(){
		Random.InitState(2);
		Play();
		Run("add ss ScrollScript", "add sc Scrolling", "add sign SignScript", "add droid ShipDroid", "add bub BubbleScript", "add bomb BombScript");
		ScrollScript ss = Engine.Find("ss").GetComponent<ScrollScript>();
		ss.speed = 0.1f;
		Collider heal = Engine.Find("bub").GetComponent<BubbleScript>().healObj.GetComponent<Collider>();
		// The heal collider is turned off by hand, so being on again after 0.5 s shows the bubble
		// turned it back on.
		heal.enabled = false;
		Run("send droid SetTier 5", "send bub Set 3", "wait 0.5");
		Assert.True(heal.enabled);
		Run("wait 5");
		Assert.True(ss.GetComponent<Renderer>().material.mainTextureOffset.x > 0);
		// This scroller's vertical offset follows Time.time times 0.5.
		Assert.Equal(Time.time * 0.5f, Engine.Find("sc").GetComponent<Renderer>().material.mainTextureOffset.y, 2);
		Assert.InRange(Engine.Find("sign").GetComponent<Renderer>().material.mainTextureOffset.x, 2.4f, 3f);
		Assert.True(Engine.Find("droid").transform.position.y < -5);
		Assert.Null(Engine.Find("bub"));
		Assert.Null(Engine.Find("bomb"));
		Run("add sb SpawnBlock");
		// Adding a SpawnBlock moves both the spawn point and the player to the origin.
		Assert.Equal(Vector3.zero, GameScript.spawnPos);
		Assert.Equal(Vector3.zero, MenuScript.player.transform.position);
		NoErrors();
	}
}
