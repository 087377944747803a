/*
 * Drives the menus through the World harness and checks what they show and which PreviewLabs
 * PlayerPrefs keys they read and write. Character keys carry the slot number as a prefix, so slot
 * 4's race is "4race". Used fills a slot by writing only its isChar flag and name. ClassOf
 * computes the class of a trait pair on its own terms, so random pairs can still be checked.
 */
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MenuTests : World {
	/// <summary>
	/// Only the two keys the slot list needs are written; race, exp and the rest stay unset unless
	/// a test adds them.
	/// </summary>
	static void Used(int slot, string name){
		PlayerPrefs.SetInt(slot + "isChar", 1);
		PlayerPrefs.SetString(slot + "name", name);
	}

	// Class of an unordered pair of distinct traits 0..5, in RefreshClass's order.
	static int ClassOf(int a, int b){
		// Counts the pairs that come before this one, where each smaller first trait k has 5 - k
		// partners. For (4, 2): lo 2 and hi 4 give c = 5 + 4 = 9, then 9 + 4 - 2 - 1 = 10, the
		// class the load test stores. (0, 1) gives 0 and (4, 5) gives 14, so there are 15 classes.
		int lo = System.Math.Min(a, b), hi = System.Math.Max(a, b), c = 0;
		for(int k = 0; k < lo; k++) c += 5 - k;
		return c + hi - lo - 1;
	}

	[Fact]
	public void CharSelectShowsNameAndLevelOrEmpty(){
		Used(2, "Ann");
		// 36 exp is also the total that reaches level 3 in the progress tests' AddExp test, hence
		// "Lv.3".
		PlayerPrefs.SetInt("2exp", 36);
		Run("click bPlay", "wait 1");
		Assert.True(Engine.Find("menuCharSelect").activeSelf);
		Assert.Equal("Ann   Lv.3", Text("txtCharName[2]"));
		Assert.Equal("Ann   Lv.3", Text("txtCharName[8]"));
		// A slot without isChar shows EMPTY and hides its delete button.
		Assert.Equal("EMPTY", Text("txtCharName[0]"));
		Assert.True(Engine.Find("buttonDelete[2]").activeSelf);
		Assert.False(Engine.Find("buttonDelete[0]").activeSelf);
		NoErrors();
	}

	[Fact]
	public void NewCharacterWritesItsChoicesAndLoadsTheGame(){
		// A fixed seed makes the random picks of the creation screen repeat from run to run.
		Random.InitState(3);
		// A value of 2 gives race 3 two variants, so one variant click moves from 0 to 1, which is
		// shown as "Variant: 2".
		Menuu.unlockedRace[3] = 2;
		Menuu.unlockedUniform[5] = 1;
		Menuu.unlockedAugment[4] = 1;
		Run("click bPlay", "wait 1", "click bs0", "wait 1",
			"click bRace", "click 3 layer=22", "click bBack2", "click bVariant",
			"click bUniform", "click 5 layer=22", "click bBack2",
			"click bAugment", "click 4 layer=22", "click bBack2",
			"click bTrait0", "rclick bTrait1", "click bFlag", "click bProf",
			"click enterName", "type Maximilianusxyz\\n");
		// Of the 15 typed characters, only the first 13 are kept.
		Assert.Equal("Maximilianusx", Text("txtName[0]"));
		Assert.Equal("Race: Illuminate", Text("txtRace[0]"));
		Assert.Equal("Variant: 2", Text("txtVariant[0]"));
		Run("click bCreate", "wait 1");
		Assert.Equal(1, Engine.loadedLevel);
		Assert.NotNull(Game);
		Assert.Equal(1, PlayerPrefs.GetInt("0isChar"));
		Assert.Equal("Maximilianusx", PlayerPrefs.GetString("0name"));
		Assert.Equal(3, PlayerPrefs.GetInt("0race"));
		Assert.Equal(1, PlayerPrefs.GetInt("0variant"));
		Assert.Equal(5, PlayerPrefs.GetInt("0uniform"));
		Assert.Equal(4, PlayerPrefs.GetInt("0augment"));
		Assert.Equal(0, PlayerPrefs.GetInt("0allegiance"));
		Assert.Equal(1, PlayerPrefs.GetInt("0prof"));
		// The traits are random, so they are checked against the menu's current values and the
		// class against ClassOf, not against fixed numbers.
		int t0 = PlayerPrefs.GetInt("0trait0"), t1 = PlayerPrefs.GetInt("0trait1");
		Assert.Equal(Menuu.curTrait0, t0);
		Assert.Equal(Menuu.curTrait1, t1);
		Assert.Equal(ClassOf(t0, t1), PlayerPrefs.GetInt("0class"));
		Assert.Equal(1, PlayerPrefs.GetInt("0level"));
		for(int i = 0; i < 6; i++) Assert.Equal(0, PlayerPrefs.GetInt("0pStat" + i));
		NoErrors();
	}

	[Fact]
	public void UsedSlotLoadsItsKeysIntoTheGame(){
		Used(4, "Kit");
		PlayerPrefs.SetInt("4race", 2);
		PlayerPrefs.SetInt("4variant", 1);
		PlayerPrefs.SetInt("4uniform", 3);
		PlayerPrefs.SetInt("4augment", 1);
		PlayerPrefs.SetInt("4prof", 1);
		PlayerPrefs.SetInt("4trait0", 4);
		PlayerPrefs.SetInt("4trait1", 2);
		PlayerPrefs.SetInt("4level", 7);
		PlayerPrefs.SetInt("4class", 10);
		Run("click bPlay", "wait 1", "click bs4", "wait 1");
		Assert.Equal(1, Engine.loadedLevel);
		Assert.Equal(4, Menuu.curChar);
		Assert.Equal("Kit", Menuu.curName);
		Assert.Equal(new[] { 2, 1, 3, 1, 1, 4, 2, 7, 10 }, new[] { Menuu.curRace, Menuu.curVariant, Menuu.curUniform,
			Menuu.curAugment, Menuu.curProfession, Menuu.curTrait0, Menuu.curTrait1, Menuu.curLevel, Menuu.curClass });
		Assert.Equal("Kit", Text("txtName[0]"));
		NoErrors();
	}

	[Fact]
	public void DeleteAsksThenClearsTheWholeSlot(){
		Used(1, "Old");
		// "10id" and "142id" are slot 1's prefix followed by "0id" and "42id". Deleting the slot
		// clears these as well as isChar and name.
		PlayerPrefs.SetInt("10id", 40);
		PlayerPrefs.SetInt("142id", 1005);
		Run("click bPlay", "wait 1", "click del1");
		Assert.True(Engine.Find("menuDeleteChar").activeSelf);
		Run("click delNo");
		Assert.False(Engine.Find("menuDeleteChar").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("1isChar"));
		Run("click del1", "click delYes", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("1isChar"));
		Assert.Equal("", PlayerPrefs.GetString("1name"));
		Assert.Equal(0, PlayerPrefs.GetInt("10id"));
		Assert.Equal(0, PlayerPrefs.GetInt("142id"));
		Assert.Equal("EMPTY", Text("txtCharName[1]"));
		NoErrors();
	}

	[Fact]
	public void OptionsWrapTheVolumesSaveThemAndToggleFullscreen(){
		// Music starts at 1 (see the pause test) and sound at 2. Two lowers take music 1, 0, 10,
		// and three take sound 2, 1, 0, 10, so both wrap from 0 to 10. One raise then wraps sound
		// back to 0.
		Run("click bOptions", "wait 1", "click bLowerM", "click bLowerM", "click bLowerS", "click bLowerS", "click bLowerS");
		Assert.Equal("10", Text("txtMusic[0]"));
		Assert.Equal("10", Text("txtSound[0]"));
		Run("click bHigherS");
		Assert.Equal("0", Text("txtSound[0]"));
		Assert.Equal(10, PlayerPrefs.GetInt("musicLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("soundLevel"));
		Run("click bFullscreen");
		Assert.Equal("Fullscreen: ON", Text("txtfullscreen[0]"));
		Assert.Equal(1, PlayerPrefs.GetInt("fullscreen"));
		Assert.True(Screen.fullScreen);
		Run("click bFullscreen");
		Assert.Equal("Fullscreen: OFF", Text("txtfullscreen[0]"));
		Assert.Equal(0, PlayerPrefs.GetInt("fullscreen"));
		// Quitting from the menu writes the options to the file.
		Run("click bHigherM");
		// bHigherM first wraps music from 10 to 0. The file holds one tab-separated line per key,
		// type letter first, so music's int entry should read 0.
		Application.Quit();
		Engine.Frame();
		Assert.Contains("i\tmusicLevel\t0\n", System.IO.File.ReadAllText(PlayerPrefs.FilePath));
		NoErrors();
	}

	[Fact]
	public void ThreeResetShipClicksWipeShipBlocksOnly(){
		PlayerPrefs.SetInt("ship", 1);
		PlayerPrefs.SetInt("wall", 1);
		PlayerPrefs.SetInt("0lifetime", 5);
		PlayerPrefs.SetInt("05id", 2003);
		PlayerPrefs.SetInt("06id", 40);
		PlayerPrefs.SetInt("storage300id", 2100);
		// The text counts clicks made so far. Two clicks only show "Reset Ship 2..." and leave the
		// ship key set.
		Run("click bData", "wait 1", "click bResetShip", "click bResetShip");
		Assert.Equal("Reset Ship 2...", Text("txtResetShip[0]"));
		Assert.Equal(1, PlayerPrefs.GetInt("ship"));
		Run("click bResetShip", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("ship"));
		Assert.Equal(0, PlayerPrefs.GetInt("wall"));
		// The slot-0 key 05id is wiped and 06id is kept, and storage keys go too.
		Assert.Equal(0, PlayerPrefs.GetInt("05id"));
		Assert.Equal(40, PlayerPrefs.GetInt("06id"));
		Assert.Equal(0, PlayerPrefs.GetInt("storage300id"));
		Assert.True(Engine.quitting);
		NoErrors();
	}

	[Fact]
	public void ThreeDeleteDataClicksWipeEverything(){
		Used(0, "Ann");
		Run("click bData", "wait 1", "click bDelData2", "click bDelData2");
		Assert.Equal("Delete All Data 2...", Text("txtDeleteData[0]"));
		Assert.Equal(1, PlayerPrefs.GetInt("0isChar"));
		Run("click bDelData2");
		Assert.Equal(0, PlayerPrefs.GetInt("0isChar"));
		Assert.Equal("", PlayerPrefs.GetString("0name"));
		// Unlike the ship reset, this also removes musicInit, which the main menu sets to 1 on
		// start.
		Assert.Equal(0, PlayerPrefs.GetInt("musicInit"));
		Assert.True(Engine.quitting);
		NoErrors();
	}

	// Reopening the Data panel starts the three clicks again.
	[Fact]
	public void DataCountersRestartWhenThePanelReopens(){
		PlayerPrefs.SetInt("ship", 1);
		Run("click bData", "wait 1", "click bResetShip", "click bResetShip", "click bBack", "wait 1",
			"click bData", "wait 1", "click bResetShip");
		Assert.Equal("Reset Ship 1...", Text("txtResetShip[0]"));
		Assert.Equal(1, PlayerPrefs.GetInt("ship"));
		Assert.False(Engine.quitting);
	}

	// Traits stay distinct both ways round and the class always follows the pair.
	[Fact]
	public void TraitsSkipEachOtherAndSetTheClass(){
		Run("click bPlay", "wait 1", "click bs0", "wait 1");
		for(int i = 0; i < 6; i++){
			// The loop alternates a left click on trait 0 with a right click on trait 1. After
			// each step the traits must differ and the class must match ClassOf.
			Run(i % 2 == 0 ? "click bTrait0" : "rclick bTrait1");
			Assert.NotEqual(Menuu.curTrait0, Menuu.curTrait1);
			Assert.Equal(ClassOf(Menuu.curTrait0, Menuu.curTrait1), Menuu.curClass);
		}
		// With no grid open, one Cancel goes back to the main menu.
		Run("button Cancel", "wait 1");
		Assert.True(Engine.Find("menuMain").activeSelf);
		Assert.False(Engine.Find("menuCreateCharacter").activeSelf);
		NoErrors();
	}

	// Locked grid entries are ignored; a race's variant count bounds the variant both ways.
	[Fact]
	public void LockedRacesAreIgnoredAndVariantsWrapAtTheCount(){
		Menuu.unlockedRace[3] = 3;
		// Race 7 is locked, so the click leaves race 0.
		Run("click bPlay", "wait 1", "click bs0", "wait 1", "click bRace", "click 7 layer=22");
		Assert.Equal(0, Menuu.curRace);
		// From variant 0, a right click wraps to index 2, the last of race 3's three variants,
		// shown as "Variant: 3". The next click wraps forward to 0.
		Run("click 3 layer=22", "click bBack2", "rclick bVariant");
		Assert.Equal(3, Menuu.curRace);
		Assert.Equal("Variant: 3", Text("txtVariant[0]"));
		Run("click bVariant");
		Assert.Equal(0, Menuu.curVariant);
		NoErrors();
	}
}
