/*
 * Starts a new single-player game through Play and checks GameScript's progress rules: bar items,
 * exp and levels, gear exp, quests, credit costs, talk, boss warnings, portals and the arena. Game
 * messages go in through "send". Field reads GameScript instance fields by reflection on the live
 * Game, so the names given must match the fields exactly.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ProgressTests : World {
	static void Play(){
		// Statics outlive a test's world.
		GameScript.inventoryOpen = false;
		MenuTalking.isWriting = false;
		Run("click bPlay", "click bs0", "click bCreate", "wait 1", "click bSingleplayer", "wait 3");
	}

	static T Field<T>(string name){
		// Reads public and non-public instance fields. A wrong name makes GetField return null,
		// and the call then throws.
		return (T)typeof(GameScript).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Game);
	}

	static Item Slot(int n){ return Field<Item[]>("inventory")[n]; }

	/// <summary>
	/// Counts live objects whose name starts with the prefix. Error popups appear as
	/// "txtError(Clone)".
	/// </summary>
	static int Count(string prefix){ return Engine.All().Count(o => o.name.StartsWith(prefix)); }

	[Fact]
	public void BarItemsRestoreClearAndAddPortalUses(){
		Play();
		// Using the three given items restores mana to maximum, clears poison and sets planet 8's
		// portal uses to 3, both in memory and in portalUses8. Slot 0 is left empty (id 0).
		Run("give 61", "give 64", "give 55");
		GameScript.mana = 1;
		GameScript.poison = 30;
		Run("button UseItem1", "wait 1", "button UseItem2", "wait 1", "button UseItem3", "wait 1");
		Assert.Equal(GameScript.maxmana, GameScript.mana);
		Assert.Equal(0, GameScript.poison);
		Assert.Equal(3, Field<int[]>("portalUses")[8]);
		Assert.Equal(3, PreviewLabs.PlayerPrefs.GetInt("portalUses8"));
		Assert.Equal(0, Slot(0).id);
		NoErrors();
	}

	[Fact]
	public void AddExpFollowsTheLevelCurveAndRaisesStats(){
		Play();
		int stats = GameScript.playerBaseStat.Sum();
		// 9 exp is not enough for level 2.
		Run("send \"Main Camera\" AddExp 9");
		Assert.Equal(1, GameScript.playerLevel);
		// One gain over two levels gives both: level 2 the traits' +1, level 3 nothing for race stats of 2.
		Menuu.raceStat = new int[]{ 2, 2, 2, 2, 2, 2 };
		Menuu.curUniform = 0; Menuu.curAugment = 0; Menuu.curTrait0 = 0; Menuu.curTrait1 = 1;
		// 27 more makes 36, which is level 3, the same total the slot list shows as Lv.3.
		Run("send \"Main Camera\" AddExp 27", "wait 0.2");
		Assert.Equal(3, GameScript.playerLevel);
		Assert.Equal(stats + 2, GameScript.playerBaseStat.Sum());
		Assert.EndsWith("Lv.3", Text("txtClass[0]"));
		// 35 more makes 71, which is level 4, shown against 118.
		Run("send \"Main Camera\" AddExp 35", "button Inventory", "wait 0.1");
		Assert.Equal(4, GameScript.playerLevel);
		Assert.Equal("71/118", Text("txtEXP[0]"));
		NoErrors();
	}

	[Fact]
	public void GearChaliceAddsExpToTheSlotOnShow(){
		Play();
		// The item is moved from slot 0 into slot 36 before the chalice is touched.
		Run("give 300", "button Inventory", "click 0 layer=16 tag=Untagged", "click 36 layer=16 tag=Untagged", "button Inventory");
		Assert.Equal(300, Slot(36).id);
		GameScript.cadetValue = 450;
		Run("add chalice GearChalice", "wait 0.2", "touch chalice", "wait 0.2");
		// cadetValue 450 becomes the exp of the item in slot 36, which its tooltip shows as Lv.3.
		Assert.Equal(450, Slot(36).exp);
		Run("button Inventory", "point 36 layer=16 tag=Untagged", "wait 0.1");
		Assert.Equal("Lv.3", Text("itemLevel"));
		NoErrors();
	}

	[Fact]
	public void QuestsAreMadeAdvancedAndClaimed(){
		Play();
		// A new game's quests are only of type 1 or 2.
		Assert.All(GameScript.quest, q => Assert.InRange(q.type, 1, 2));
		GameScript.quest[0] = new Quest(1, 10, 1, 0, 1, 0, 52, 100);
		GameScript.quest[1] = new Quest(2, 2, 5, 0, 0, 0, 52, 100);
		GameScript.quest[2] = new Quest(2, 10, 5, 1, 0, 0, 52, 100);
		// Two EnemyID 5 messages meet quest 1's target of 2. NPCQuest opens the panel that shows
		// progress.
		Run("send \"Main Camera\" EnemyID 5", "send \"Main Camera\" EnemyID 5", "send \"Main Camera\" NPCQuest");
		Assert.Equal("Progress: 2/2\nCOMPLETE!", Text("txtQuestReward[1]"));
		// Handing in 12 of item 1 meets quest 0's target of 10, and the other 2 stay held.
		Run("give 1 12", "click 0 layer=16 tag=Untagged", "click 0 layer=16 tag=quest");
		Assert.Equal("Progress: 10/10\nCOMPLETE!", Text("txtQuestReward[0]"));
		Assert.Equal(2, Field<Item>("holdingItem").q);
		// A second click claims the quest: 100 of item 52 is held, the completed count rises,
		// quest 0 is replaced and exp objects spawn.
		Run("click 0 layer=16 tag=Untagged", "click 0 layer=16 tag=quest", "wait 2");
		Assert.Equal(52, Field<Item>("holdingItem").id);
		Assert.Equal(100, Field<Item>("holdingItem").q);
		Assert.Equal(1, Field<int>("questsCompleted"));
		Assert.Equal("Defeat 10 Wasps [ChLv.1]", Text("txtQuestName[2]"));
		Assert.NotEqual(0, GameScript.quest[0].type);
		Assert.True(Count("exp/exp") >= 4);
		NoErrors();
	}

	[Fact]
	public void EnemyIdCountsOnlyKillQuestsAtTheirChallengeLevel(){
		Play();
		GameScript.quest[0] = new Quest(2, 1, 6, 1, 0, 0, 52, 1);
		GameScript.quest[1] = new Quest(2, 5, 6, 1, 0, 0, 52, 1);
		GameScript.quest[2] = new Quest(1, 5, 6, 0, 0, 0, 52, 1);
		GameScript.challengeLevel = 0;
		Run("send \"Main Camera\" EnemyID 6");
		// At challenge level 0, none of the quests count enemy 6.
		Assert.Equal(new[] { 0, 0, 0 }, GameScript.quest.Select(q => q.numberOf2));
		GameScript.challengeLevel = 2;
		Run("send \"Main Camera\" EnemyID 6", "send \"Main Camera\" EnemyID 7");
		// At level 2 only quest 1 counts enemy 6, and enemy 7 advances nothing.
		Assert.Equal(new[] { 0, 1, 0 }, GameScript.quest.Select(q => q.numberOf2));
		GameScript.challengeLevel = 1;
		Run("send \"Main Camera\" EnemyID 6");
		// At level 1 both quest 0 and quest 1 count, and quest 2 never does.
		Assert.Equal(new[] { 1, 2, 0 }, GameScript.quest.Select(q => q.numberOf2));
		NoErrors();
	}

	[Fact]
	public void ShuffleCosts1500Credits(){
		Play();
		Quest first = GameScript.quest[0];
		// 1499 credits is one short, so the shuffle shows one error popup and keeps the same quest
		// object.
		Run("give 52 1499", "send \"Main Camera\" NPCQuest", "click bShuffle");
		Assert.Same(first, GameScript.quest[0]);
		Assert.Equal(1, Count("txtError(Clone)"));
		Run("give 52 1", "click bShuffle");
		// With 1500 credits the quests are replaced and all credits are spent.
		Assert.NotSame(first, GameScript.quest[0]);
		Assert.Equal(0, Game.GetCredits());
		NoErrors();
	}

	[Fact]
	public void AtlasTalksAndTheStoryChoiceIsRecorded(){
		Play();
		Run("send \"Main Camera\" EnterTalking", "send \"Main Camera\" Talk 1 1 0", "wait 0.2", "click talking");
		Assert.StartsWith("This damn Aether Reactor", Text("txtTalkingText[0]"));
		Assert.Equal("Captain Atlas", Text("txtTalkingName[0]"));
		Run("click talking", "wait 3");
		Assert.StartsWith("Hey you're a strong", Text("txtTalkingText[0]"));
		// Talk 1 1 0 moves allegianceQuest to 2. bChoice1 clicked outside the story menu leaves it
		// there.
		Assert.Equal(2, GameScript.allegianceQuest);
		Run("click bChoice1");
		Assert.Equal(2, GameScript.allegianceQuest);
		GameScript.allegianceQuest = 8;
		// From step 8 the talk ends in the story menu, where choice 1 records choice 2 and moves
		// to step 9.
		Run("send \"Main Camera\" Talk 1 8 0", "wait 2", "click talking", "wait 2", "click talking", "wait 0.5");
		Assert.True(Engine.Find("menuStory").activeSelf);
		Run("click bChoice1");
		Assert.Equal(2, GameScript.choice);
		Assert.Equal(9, GameScript.allegianceQuest);
		Assert.False(Engine.Find("menuStory").activeSelf);
		NoErrors();
	}

	[Fact]
	public void BossCallsShowLennysWarnings(){
		Play();
		Run("send \"Main Camera\" BOSS 2", "wait 2");
		Assert.Equal("A Rock Scarab! GET OUTTA THERE!!!", Text("txtTalkingText[0]"));
		GameScript.challengeLevel = 2;
		Run("send \"Main Camera\" Scarab", "wait 2");
		Assert.StartsWith("Some say these caverns", Text("txtTalkingText[0]"));
		Run("send \"Main Camera\" Plague", "wait 2");
		Assert.StartsWith("Touching those Plague Hives", Text("txtTalkingText[0]"));
		GameScript.wormBossCounter = 5;
		Run("send \"Main Camera\" WormBoss", "wait 3");
		Assert.StartsWith("LOOK OUT! Urugorak", Text("txtTalkingText[0]"));
		// WormBoss changes the counter from 5 to -50 when it shows its warning.
		Assert.Equal(-50, GameScript.wormBossCounter);
		NoErrors();
	}

	[Fact]
	public void PlanetHoverAndTeleportSpendAUse(){
		Play();
		Run("give 55", "button UseItem1", "wait 1", "button Inventory", "point 8 tag=planet layer=16", "wait 0.1");
		Assert.Equal("Mech City", Text("itemName"));
		Assert.Equal("Portal Uses: 3", Text("itemDesc"));
		// Teleporting spends one of the 3 uses, saves 2 to portalUses8 and makes 8 the next biome.
		Run("click 8 tag=planet layer=16", "click bPlanetTele");
		Assert.Equal("Portal Uses: 2", Text("txtPortalUses[0]"));
		Assert.Equal("Hostile Lv.8", Text("txtHostile[0]"));
		Assert.Equal(8, GameScript.nextBiome);
		Assert.Equal(2, PreviewLabs.PlayerPrefs.GetInt("portalUses8"));
		NoErrors();
	}

	[Fact]
	public void InfinitePortalKeepsItsUsesAndAnEmptyOneCannotBeChosen(){
		// -1 stands for unlimited uses and survives a teleport unchanged.
		PreviewLabs.PlayerPrefs.SetInt("portalUses11", -1);
		Play();
		Run("button Inventory", "click 11 tag=planet layer=16", "click bPlanetTele");
		Assert.Equal("Portal Uses: Infinite", Text("txtPortalUses[0]"));
		Assert.Equal(-1, Field<int[]>("portalUses")[11]);
		Assert.Equal(11, GameScript.nextBiome);
		// Planet 12 has no uses, so clicking it leaves the current planet at 11.
		Run("click 12 tag=planet layer=16");
		Assert.Equal(11, GameScript.curPlanet);
		NoErrors();
	}

	[Fact]
	public void ChallengeCostsCreditsUpToLevel3(){
		Play();
		Run("button Inventory", "click bChallenge");
		Assert.Equal(0, GameScript.challengeLevel);
		Assert.Equal(1, Count("txtError(Clone)"));
		// Four gifts of 9999 make 39996 credits. After the first raise, the next cost reads 10000.
		Run("give 52 9999", "give 52 9999", "give 52 9999", "give 52 9999", "click bChallenge");
		Assert.Equal(1, GameScript.challengeLevel);
		Assert.Equal("10000", Text("txtChallengeCost[0]"));
		// Further clicks stop at level 3, shown as MAX. All the clicks together cost 30000.
		Run("click bChallenge", "click bChallenge", "click bChallenge");
		Assert.Equal(3, GameScript.challengeLevel);
		Assert.Equal("Challenge Lv.MAX", Text("txtChallengeLevel[0]"));
		Assert.Equal(4 * 9999 - 30000, Game.GetCredits());
		NoErrors();
	}

	[Fact]
	public void ArenaBossNeedsItsUnlock(){
		PreviewLabs.PlayerPrefs.SetInt("arena0", 1);
		Play();
		// With only arena0 unlocked, boss 1 is refused, while boss 0 is summoned and closes the
		// book.
		Run("button Inventory", "click bb1");
		Assert.False(GameScript.arenaSummoned);
		Run("click bb0");
		Assert.True(GameScript.arenaSummoned);
		Assert.False(Engine.Find("menuBook").activeSelf);
		NoErrors();
	}
}
