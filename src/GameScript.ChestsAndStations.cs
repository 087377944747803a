/*
 * Fills the six reward chests at the end of a run, and also handles death, network joins and
 * leaves, and the opening of the inventory, station and NPC panels. CalculateChests checks every
 * race, uniform and augment that is still locked against player level, run stats, saved flags and
 * random rolls. It passes each winning id to AddChest, which deals ids round-robin across the
 * chests and stacks them by depth. Deaths are counted on the server in deathCounter, which Die,
 * AddDeath and DeathRequest feed and CheckDeath compares with the number of peers. The station and
 * NPC methods set their menu or craft state and show inventoryMain with inventoryOpen set, which
 * Die reads to close the panels.
 */
using UnityEngine;
using System.Collections;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public partial class GameScript : MonoBehaviour {
	
	// Chest Logic
	IEnumerator CalculateChests() {
		// The round-robin starts at chest 0, and each of the six chests starts writing at row 0.
		curChest = 0;
		for (int a=0; a<6;a++) {
			depth[a]=0;
		}
		// Read once here and reused by every level gate below.
		int pLevel = GetPlayerLevel();
		
		int roll = 0;
		
		
		AddBonusChest();
		// Race chests use id = race index + unlockedRace*100, so a race at stage 0, 1 or 2 yields
		// 0–23, 100–123 or 200–223; the <3 test stops offering a race once its stage reaches 3.
		// Example: race 1 at stage 2 gives AddChest(201).
		if (Menuu.unlockedRace[0]<3) {
			// Random.Range with int arguments excludes the maximum, so Range(0,2)==0 is a 1 in 2
			// chance, Range(0,4) is 1 in 4, Range(0,10) is 1 in 10 and Range(0,20) is 1 in 20.
			roll = Random.Range(0,2);
			if (roll==0) {
				AddChest(0+(Menuu.unlockedRace[0]*100));
			}
		}
		AddBonusChest();
		if (Menuu.unlockedRace[1]<3 && pLevel>=5) {
			roll = Random.Range(0,2);
			if (roll==0) {
				AddChest(1+(Menuu.unlockedRace[1]*100));
			}
		}
		AddBonusChest();
		if (Menuu.unlockedRace[2]<3 && pLevel>=10) {
			roll = Random.Range(0,2);
			if (roll==0) {
				AddChest(2+(Menuu.unlockedRace[2]*100));
			}
		}
		AddBonusChest();
		if (Menuu.unlockedRace[3]<3 && tempCharacterStat[5]>=10) {
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(3+(Menuu.unlockedRace[3]*100));
			}
		}
		
		AddBonusChest();
		if (Menuu.unlockedRace[4]<3 && tempCharacterStat[10]>=10) {
			roll = Random.Range(0,2);
			if (roll==0) {
				AddChest(4+(Menuu.unlockedRace[4]*100));
			}
		}
		if (Menuu.unlockedRace[5]<3 && tempCharacterStat[3]>=5) {
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(5+(Menuu.unlockedRace[5]*100));
			}
		}
		if (Menuu.unlockedRace[6]<3 && tempCharacterStat[4]>=20) {
			roll = Random.Range(0,2);
			if (roll==0) {
				AddChest(6+(Menuu.unlockedRace[6]*100));
			}
		}
		if (Menuu.unlockedRace[7]<3 && tempCharacterStat[8]>=10) {
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(7+(Menuu.unlockedRace[7]*100));
			}
		}
		if (Menuu.unlockedRace[8]<3 && tempCharacterStat[0]>=100) {
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(8+(Menuu.unlockedRace[8]*100));
			}
		}
		if (Menuu.unlockedRace[9]<3 && tempCharacterStat[6]>=10) {
			roll = Random.Range(0,2);
			if (roll==0) {
				AddChest(9+(Menuu.unlockedRace[9]*100));
			}
		}
		
		if (Menuu.unlockedRace[10]<3) {
			roll = Random.Range(0,10);
			if (roll==0) {
				AddChest(10+(Menuu.unlockedRace[10]*100));
			}
		}		
		
		// This key has no Menuu.curChar prefix, so all characters share it, and it is set back to
		// 0 here so that one set flag yields one chest.
		if (Menuu.unlockedRace[11]<3 && PlayerPrefs.GetInt("lightsworn")==1) {
			PlayerPrefs.SetInt("lightsworn", 0);
			AddChest(11+(Menuu.unlockedRace[11]*100));
		}
		
		// Per-character keys are built as curChar plus a suffix; nothing here clears them, so the
		// 1 in 4 roll repeats on every later run until the race stage reaches 3.
		if (Menuu.unlockedRace[12]<3 && PlayerPrefs.GetInt(Menuu.curChar+"urugorak")==1) {
			if (Random.Range(0,4)==0) {
				AddChest(12+(Menuu.unlockedRace[12]*100));
			}
		}
		
		if (Menuu.unlockedRace[13]<3 && PlayerPrefs.GetInt(Menuu.curChar+"tyrannog")==1) {
			if (Random.Range(0,4)==0) {
				AddChest(13+(Menuu.unlockedRace[13]*100));
			}
		}
		
		if (Menuu.unlockedRace[14]<3 && PlayerPrefs.GetInt(Menuu.curChar+"plague")==1) {
			if (Random.Range(0,4)==0) {
				AddChest(14+(Menuu.unlockedRace[14]*100));
			}
		}
		
		if (Menuu.unlockedRace[15]<3 && tempCharacterStat[4]>=100) {
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(15+(Menuu.unlockedRace[15]*100));
			}
		}
		if (Menuu.unlockedRace[16]<3 && tempCharacterStat[5]>=100) {
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(16+(Menuu.unlockedRace[16]*100));
			}
		}
		
		// Granted with no roll once MolochCheck has stored the flag; caiusP for race 21 works the
		// same way through CaiusCheck.
		if (Menuu.unlockedRace[17]<3 && PlayerPrefs.GetInt(Menuu.curChar+"molochP")==1) {
			AddChest(17+(Menuu.unlockedRace[17]*100));				
		}
		
		if (Menuu.unlockedRace[18]<3 && tempCharacterStat[0]>=200) {
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(18+(Menuu.unlockedRace[18]*100));
			}
		}
		if (Menuu.unlockedRace[19]<3 && tempCharacterStat[6]>=100) {
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(19+(Menuu.unlockedRace[19]*100));
			}
		}
		if (Menuu.unlockedRace[20]<3) {
			roll = Random.Range(0,10);
			if (roll==0) {
				AddChest(20+(Menuu.unlockedRace[20]*100));
			}
		}
		
		if (Menuu.unlockedRace[21]<3 && PlayerPrefs.GetInt(Menuu.curChar+"caiusP")==1) {
			AddChest(21+(Menuu.unlockedRace[21]*100));				
		}
		
		// Unlike the other flags, this one grants its chest when the stored value is 0, not 1.
		if (Menuu.unlockedRace[22]<3 && PlayerPrefs.GetInt(Menuu.curChar+"nodmg")==0) {
			AddChest(22+(Menuu.unlockedRace[22]*100));				
		}
		
		if (Menuu.unlockedRace[23]<3 && pLevel>=100) {
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(23+(Menuu.unlockedRace[23]*100));
			}
		}
		
		// Uniforms
		if (Menuu.unlockedUniform[1]==0) {
			// Uniforms and augments use fixed ids of 300 or 400 plus their index, and they count
			// as locked while their unlock entry is 0.
			roll = Random.Range(0,4);
			if (roll==0) {
				AddChest(301);
			}
		}
		if (Menuu.unlockedUniform[2]==0 && pLevel>=20) {
			if (Random.Range(0,4)==0) {
				AddChest(302);
			}
		}
		if (Menuu.unlockedUniform[3]==0 && pLevel>=50) {
			if (Random.Range(0,4)==0) {
				AddChest(303);
			}
		}
		if (Menuu.unlockedUniform[4]==0 && pLevel>=50) {
			if (Random.Range(0,4)==0) {
				AddChest(304);
			}
		}
		if (Menuu.unlockedUniform[5]==0 && pLevel>=50) {
			if (Random.Range(0,4)==0) {
				AddChest(305);
			}
		}
		if (Menuu.unlockedUniform[6]==0 && pLevel>=75) {
			if (Random.Range(0,4)==0) {
				AddChest(306);
			}
		}
		if (Menuu.unlockedUniform[7]==0 && pLevel>=75) {
			if (Random.Range(0,4)==0) {
				AddChest(307);
			}
		}
		if (Menuu.unlockedUniform[8]==0 && pLevel>=75) {
			if (Random.Range(0,4)==0) {
				AddChest(308);
			}
		}
		
		if (Menuu.unlockedUniform[9]==0 && pLevel>=75) {
			if (Random.Range(0,4)==0) {
				AddChest(309);
			}
		}
		
		if (Menuu.unlockedUniform[10]==0 && pLevel>=100) {
			if (Random.Range(0,4)==0) {
				AddChest(310);
			}
		}
		if (Menuu.unlockedUniform[11]==0 && pLevel>=100) {
			if (Random.Range(0,4)==0) {
				AddChest(311);
			}
		}
		
		// Profession 1 gates these uniforms with no roll, so each is granted on every run once its
		// level is reached.
		if (Menuu.unlockedUniform[12]==0 && pLevel>=10 && Menuu.curProfession==1) {
			AddChest(312);
		}
		if (Menuu.unlockedUniform[13]==0 && pLevel>=75 && Menuu.curProfession==1) {
			AddChest(313);
		}
		if (Menuu.unlockedUniform[14]==0 && pLevel>=30 && Menuu.curProfession==1) {
			AddChest(314);
		}
		if (Menuu.unlockedUniform[15]==0 && pLevel>=40 && Menuu.curProfession==1) {
			AddChest(315);
		}
		if (Menuu.unlockedUniform[16]==0 && pLevel>=50 && Menuu.curProfession==1) {
			AddChest(316);
		}
		if (Menuu.unlockedUniform[17]==0 && pLevel>=60 && Menuu.curProfession==1) {
			AddChest(317);
		}
		if (Menuu.unlockedUniform[18]==0 && tempCharacterStat[7]>=10000) {
			AddChest(318);
		}
		if (Menuu.unlockedUniform[19]==0 && pLevel>=75) {
			if (Random.Range(0,4)==0) {
				AddChest(319);
			}
		}
		if (Menuu.unlockedUniform[20]==0 && pLevel>=70 && Menuu.curProfession==1) {
			AddChest(320);
		}
		
		if (Menuu.unlockedUniform[21]==0 && pLevel>=50) {
			if (Random.Range(0,4)==0) {
				AddChest(321);
			}
		}
		
		if (Menuu.unlockedUniform[22]==0 && PlayerPrefs.GetInt(Menuu.curChar+"arena")==1 ) {
			AddChest(322);
		}
		
		if (Menuu.unlockedUniform[23]==0 && PlayerPrefs.GetInt(Menuu.curChar+"creator")==1 && Menuu.curProfession==1) {
			AddChest(323);
		}
		
		// Augments
		if (Menuu.unlockedAugment[1]==0) {
			if (Random.Range(0,10)==0) {
				AddChest(401);
			}
		}
		if (Menuu.unlockedAugment[2]==0 && pLevel>=50) {
			if (Random.Range(0,4)==0){
				AddChest(402);
			}
		}
		if (Menuu.unlockedAugment[3]==0 && pLevel>=75) {
			if (Random.Range(0,4)==0){
				AddChest(403);
			}
		}
		if (Menuu.unlockedAugment[4]==0 && pLevel>=75) {
			if (Random.Range(0,4)==0){
				AddChest(404);
			}
		}
		if (Menuu.unlockedAugment[5]==0 && pLevel>=100) {
			if (Random.Range(0,4)==0){
				AddChest(405);
			}
		}
		if (Menuu.unlockedAugment[6]==0 && tempCharacterStat[0]>=5000){
			AddChest(406);
		}
		if (Menuu.unlockedAugment[7]==0 && tempCharacterStat[5]>=1000){
			AddChest(407);
		}
		if (Menuu.unlockedAugment[8]==0 && Random.Range(0,20)==0){
			AddChest(408);
		}
		if (Menuu.unlockedAugment[9]==0 && tempCharacterStat[6]>=1000){
			AddChest(409);
		}
		if (Menuu.unlockedAugment[10]==0 && tempCharacterStat[4]>=1000){
			AddChest(410);
		}
		if (Menuu.unlockedAugment[11]==0 && PlayerPrefs.GetInt(Menuu.curChar+"mechcity")==1) {
			if (Random.Range(0,4)==0) {
				AddChest(411);
			}
		}
		if (Menuu.unlockedAugment[12]==0 && tempCharacterStat[8]>=500){
			AddChest(412);
		}
		if (Menuu.unlockedAugment[13]==0 && pLevel>=50) {
			if (Random.Range(0,4)==0){
				AddChest(413);
			}
		}
		if (Menuu.unlockedAugment[14]==0 && pLevel>=100) {
			if (Random.Range(0,4)==0){
				AddChest(414);
			}
		}
		if (Menuu.unlockedAugment[15]==0 && pLevel>=75) {
			if (Random.Range(0,4)==0){
				AddChest(415);
			}
		}
		// Needs storageLevel to be exactly 11.
		if (Menuu.unlockedAugment[16]==0 && storageLevel==11){
			AddChest(416);
		}
		if (Menuu.unlockedAugment[17]==0 && pLevel>=50 && Menuu.curProfession==1){
			AddChest(417);
		}
		if (Menuu.unlockedAugment[18]==0 && pLevel>=100 && Menuu.curProfession==1){
			AddChest(418);
		}
		// Needs all six ship droids at level 5 or more; InitializeGatherStorage caps droids at 5,
		// so in practice every droid must be at 5.
		if (Menuu.unlockedAugment[19]==0){
			bool allDroidsMaxed = true;
			for (int a = 0; a < 6; a++) {
				if (shipDroid[a]<5) {
					allDroidsMaxed = false;
				}
			}
			if (allDroidsMaxed) {
				AddChest(419);
			}
		}
		// The storyline key holds a single value, so at most one of the chests 420–423 can be
		// added per run.
		if (Menuu.unlockedAugment[20]==0 && PlayerPrefs.GetInt(Menuu.curChar+"storyline")==1){
			AddChest(420);
		}
		if (Menuu.unlockedAugment[21]==0 && PlayerPrefs.GetInt(Menuu.curChar+"storyline")==2){
			AddChest(421);
		}
		if (Menuu.unlockedAugment[22]==0 && PlayerPrefs.GetInt(Menuu.curChar+"storyline")==3){
			AddChest(422);
		}
		if (Menuu.unlockedAugment[23]==0 && PlayerPrefs.GetInt(Menuu.curChar+"storyline")==4){
			AddChest(423);
		}		
		AddBonusChest();
		AddBonusChest();
		// Depth is zeroed again after filling, so the next batch of AddChest calls starts at row
		// 0.
		for (int a = 0; a < 6; a++) {
			depth[a]=0;
		}	
		
		RefreshChests();
		
		// A single yield lets this run as a coroutine; all the work above happens in one frame.
		yield return null;
	}
	/// <summary>
	/// Writes id at the current chest's depth and moves to the next chest, wrapping 5 to 0. If that
	/// next chest's slot at its depth is already filled, its depth goes up by one so it is ready
	/// for its next id. Example from a fresh start: six adds fill row 0 of chests 0–5. The sixth
	/// wraps curChest to 0, finds CHESTLOOT[0,0] set and raises depth[0] to 1, so the seventh id
	/// goes to CHESTLOOT[0,1].
	/// </summary>
	void AddChest(int id) {
		CHESTLOOT[curChest,depth[curChest]] = id;
		curChest++;
		if (curChest>5) {
			curChest=0;
		}
		
		if (CHESTLOOT[curChest,depth[curChest]] != 0) {
			depth[curChest]++;
		}
	}
	
	
	
	// Misc
	void Caiusing() {
		caiusing = true;
	}
	/// <summary>
	/// Stores caiusP for the current character only after Caiusing has set the flag; the flag
	/// itself is not cleared here.
	/// </summary>
	void CaiusCheck() {
		if (caiusing) {
			PlayerPrefs.SetInt(Menuu.curChar+"caiusP", 1);
		}
	}
	
	void Moloching() {
		moloching = true;
	}
	
	void MolochCheck() {
		if (moloching) {
			PlayerPrefs.SetInt(Menuu.curChar+"molochP", 1);
		}
	}
	
	// Death
	void Die() {
		// Clears the damage-over-time values, restores the 11 run stats (indices 0–10) from the
		// saved character stats, and then tears down combat, build and inventory state before the
		// death is reported.
		poison = 0;
		burn = 0;
		frost = 0;
		
		for (int a = 0; a < 11; a++) {
			tempCharacterStat[a] = Menuu.characterStat[a];
		}
		
		if (combatMode) {
			StartCoroutine(ExitCombatMode());
		}
		if (buildMode) {
			ExitBuildMode();
		}
		if (inventoryOpen) {
			menuStorage.SetActive(false);
			menuEmblemForge.SetActive(false);
			menuGather.SetActive(false);
			menuCraft.SetActive(false);
			inventoryOpen = false;
			inventoryMain.SetActive(false);
			menuTrasher.SetActive(false);
			menuPrism.SetActive(false);
			menuStory.SetActive(false);
			hoverItem.SetActive(false);
			emblemAgain = false;
			// An open emblem forge goes through EmblemForging before any items are dropped.
			if (emblemForging) {
				EmblemForging();
			}
			// A held item (id not 0) and the craft slots are dropped before crafting is cleared;
			// crafting = false also ends the Crafting coroutine's loop.
			if (holdingItem.id != 0) {
				DropItem();
			}
			DropCraftItems();
			crafting = false;
			canCraft = false;
		}
		// Buffered, so players who join later also receive this appearance update with the dead
		// flag.
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA",RPCMode.AllBuffered, new object[]{equippedIDs,0,dead});
		// Only the server holds deathCounter, so a client reports its death by RPC instead of
		// counting it locally.
		if (Network.isServer) {
			AddDeath();	
		} else {
			GetComponent<NetworkView>().RPC("AddDeath", RPCMode.Server);
		}
	}
	
	void CheckDeath() {
		// Network.connections on the server lists only the clients, so +1 counts the server's own
		// player. Example: with two clients, three deaths are needed before MenuDeath is sent to
		// everyone.
		if (deathCounter>=Network.connections.Length+1) {
			GetComponent<NetworkView>().RPC("MenuDeath", RPCMode.All);
		}
	}
	
	[RPC] void RemoveDeath() {
		// Clamped so that an extra removal cannot push the count below zero.
		deathCounter--;
		if (deathCounter<0){
			deathCounter=0;
		}
	}
	[RPC] void AddDeath() {
		deathCounter++;
		CheckDeath();
	}
	
	
	// Disconnect/Connect
	void OnDisconnectedFromServer() {
		print("Disconnected From Server");
		// Biome state is reset before leaving, because scene 0 is loaded on every path below.
		nextBiome = 0;
		SpawnerScript.curBiome = 0;
		// A dead player's character is erased when it has a level, and the game then returns to
		// scene 0 without saving.
		if (dead) {

			if (playerLevel!=0) {
				EraseCharacter(Menuu.curChar);
				Flush();
			}

			Destroy(MenuScript.player);
			Flush();
			Application.LoadLevel(0);
		} else if (!onPurpose){

			// A disconnect that was not on purpose saves with SaveGame(1); inside an instance,
			// current hp and mana are also stored per character.
			if (!inInstance) {
				SaveGame(1);

			} else {
				SaveGame(1);
				PlayerPrefs.SetInt(Menuu.curChar+"hp", hp);
				PlayerPrefs.SetInt(Menuu.curChar+"mana", mana);
			}
			Destroy(MenuScript.player);
			Flush();
			Application.LoadLevel(0);
		} else {
			Destroy(MenuScript.player);
			Flush();
			Application.LoadLevel(0);
		}
		
	}
	
	
	void OnPlayerConnected(NetworkPlayer player) {
		// A targeted RPC sends only the joining player the current portal biome and challenge
		// level.
		GetComponent<NetworkView>().RPC("ChangePortal2", player, nextBiome, challengeLevel);
	}
	
	
	
	void OnPlayerDisconnected( NetworkPlayer player )
	{ 
 		// Removes the buffered RPCs and network objects of the leaving player, so they are not
 		// replayed to later joiners.
 		Network.RemoveRPCs(player);
   		Network.DestroyPlayerObjects(player);
		if (Network.isServer) {
			// The server rebuilds the death count from scratch: it starts at 1 if the host itself
			// is dead, and each peer reports through DeathRequest.
			if (dead) {
				deathCounter = 1;
			} else {
				deathCounter = 0;
			}
			GetComponent<NetworkView>().RPC("DeathRequest", RPCMode.All);
			StartCoroutine(CheckAgain());
		}
	}
	 
	
	
	
	IEnumerator CheckAgain() {
		// The one-second wait gives the AddDeath replies time to arrive before the count is
		// compared.
		yield return new WaitForSeconds(1);
		CheckDeath();
	}
	
	
	[RPC] void DeathRequest() {
		// Only dead peers answer, each adding one death on the server.
		if (dead) {
			GetComponent<NetworkView>().RPC("AddDeath", RPCMode.Server);
		}
	}
	
	
	void InitializeMods() {
		// An Item with id 0 marks an empty slot; other code tests for this, as in holdingItem.id
		// != 0.
		modSlot[0] = new Item(0,0,0,0,0, new int[3], new int[3]);
	}
	
	
	void InitializeInventory() {
		// All 45 slots are emptied before LoadGame fills them. Slots 36–39 are then read as the
		// equipped items, and race and variant go into indices 4 and 5; this array is what Die
		// sends in the UA RPC.
		for (int a = 0; a < 45; a++) {
			inventory[a] = new Item(0,0,0,0,0, new int[3], new int[3]);
		}
		LoadGame();
		equippedIDs[0]=inventory[36].id;
		equippedIDs[1]=inventory[37].id;
		equippedIDs[2]=inventory[38].id;
		equippedIDs[3]=inventory[39].id;
		equippedIDs[4]=Menuu.curRace;
		equippedIDs[5]=Menuu.curVariant;
	}
	

	
	
	void InitializeCraft() {
		for (int a = 0; a < 4; a++) {
			craft[a]=new Item(0,0,0,0,0, new int[3], new int[3]);
		}		
	}
	
	void InitializeGatherStorage() {
		int a = 0;
		for (; a < 6;a++) {
			// Droid levels use global keys sd0 to sd5 and are capped at 5.
			shipDroid[a]=PlayerPrefs.GetInt("sd"+a);
			if (shipDroid[a]>5) {
				shipDroid[a]=5;
			}
		}
		// Droid 0 is never left at level 0: it is raised to 1, and the value is written back.
		if (shipDroid[0]==0) {
			shipDroid[0]=1;
			PlayerPrefs.SetInt("sd"+0, 1);
		}
		a = 0;
		for (; a < 9;a++) {
			gatherStorage[a]=new Item(0,0,0,0,0, new int[3], new int[3]);
		}	
		RefreshGatherers();
	}
	
	
	public void GatherLoot() {
		// Range(0,1000) gives 0–999, so id 51 comes with 999 in 1000 odds. Otherwise one of four
		// groups is picked, each holding three ids.
		int roll = Random.Range(0,1000);
		if (roll<999) {
			AddItemGather(51);
		} else {
			roll = Random.Range(0,4);
			if (roll==0) {
				// The maximum is exclusive, so this yields 101, 102 or 103.
				AddItemGather(Random.Range(101,104));
			} else if (roll==1) {
				AddItemGather(Random.Range(111,114));
			} else if (roll==2) {
				AddItemGather(Random.Range(121,124));
			} else {
				AddItemGather(Random.Range(131,134));
			}
		}
	}
	
	void RefreshGatherers() {
	}
	
void InitializeStorage() {
		
		
		for (int a = 0; a < 360;a++) {
			storage[a]=new Item(0,0,0,0,0, new int[3], new int[3]);
		}
		
		
		
		
		
	}
	
	
	void RefreshStats() {
		// Each label is a pair of text objects, and the second always copies the first.
		txtClass[0].text = GetClassName(Menuu.curClass)+" Lv."+playerLevel;
		txtClass[1].text = txtClass[0].text;
		txtAllegiance[0].text = GetAllegianceName(Menuu.curAllegiance)+" Lv."+allegianceQuest;
		txtAllegiance[1].text = txtAllegiance[0].text;
		for (int a = 0; a < 6; a++) {	
			// The six final stats go into txtPlayerStat 0–5 and are mirrored into 6–11.
			txtPlayerStat[a].text = ""+GetFinalStat(a);
			txtPlayerStat[a+6].text = txtPlayerStat[a].text;
		}
	}
	// Inventory
	IEnumerator OpenInventory() {
		print("hi");
		if (buildMode) {
			ExitBuildMode();
		}
		StartCoroutine(RefreshExpBar());
		RefreshStats();
		// Class and allegiance icons load their materials by index, for example cc/ic3 for class
		// 3.
		classObj.GetComponent<Renderer>().material = (Material)Resources.Load("cc/ic"+Menuu.curClass);
		allegianceObj.GetComponent<Renderer>().material = (Material)Resources.Load("cc/ia"+Menuu.curAllegiance);
		menuStory.SetActive(false);
		
		inventoryMain.SetActive(true);
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load ("Au/invOpen"), Menuu.soundLevel/10f);
		
		for (int a =0;a<6;a++) {
			(txtPlayerStat[a].transform).localScale = new Vector3(.004f,.004f,1);
		}
		yield return null;
	}
	
	IEnumerator RefreshInventory() {
		
		int a= 0;
		for (a=0;a<45;a++) {
			// The icon material is loaded by item id, so an empty slot loads i/i0.
			invIcon[a].GetComponent<Renderer>().material = (Material)Resources.Load("i/i"+inventory[a].id);
			AnimIcon aIcon = (AnimIcon)invIconBack[a].GetComponent("AnimIcon");
			// Only ids from 300 to 1999 get a tier background: the tier picks the iBack material,
			// and only tier 3 animates.
			if (inventory[a].id>=2000 || inventory[a].id<300) {
				invIconBack[a].SetActive(false);
				aIcon.anim = 0;
			} else {
				invIconBack[a].GetComponent<Renderer>().material = (Material)Resources.Load("iBack"+inventory[a].tier);
				if (inventory[a].tier==3) {
					aIcon.anim = 1;
				} else {
					aIcon.anim = 0;
				}
				invIconBack[a].SetActive(true);
			}
			
			// Quantity text exists only for the first 36 slots and shows only for non-empty stacks
			// above 1; slots 36–44 get none.
			if (a<36) {
				if (inventory[a].q>1 && inventory[a].id>0) {
					txtQ[a].text = ""+inventory[a].q;
				} else {
					txtQ[a].text = "";
				}
			}
		}
		yield return null;
	}
	
	
	public void EmblemForge() {
		StartCoroutine(RefreshExpBar());
		menuEmblemForge.SetActive(true);
		bbEmblem.GetComponent<Animation>().Stop();
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load ("Au/invOpen"), Menuu.soundLevel/10f);
		
		inventoryMain.SetActive(true);
		inventoryOpen = true;
	}
	
	IEnumerator Crafting () {
		// Every 0.1 s while crafting stays true, craftValue drops by 1, about 10 per second, and
		// is clamped to 0–100.
		while (crafting) {
			craftValue--;
			if (craftValue < 0) {
				craftValue = 0;
			}
			if (craftValue>100) {
				craftValue = 100;
			}
			float cV = craftValue;
			// The bar width scales to 11.5 at 100; for example, craftValue 50 gives 5.75.
			barCraft.transform.localScale = new Vector3((cV/100f)*11.5f,.6f,1);
			// The percent label is blanked once the value reaches 0.
			if (cV>0) {
				txtCraft[0].text = cV+"%";
				txtCraft[1].text = txtCraft[0].text;
			} else {
				txtCraft[0].text = string.Empty;
				txtCraft[1].text = txtCraft[0].text;
			}
			yield return new WaitForSeconds(.1f);
		}
	}
	
	
	public void NPCGearMod() {
		if (combatMode) {
			// exitingcombatmode is set before ExitCombatMode starts, so other code can tell this
			// exit apart.
			exitingcombatmode=true;
			print ("exitcombatmode");
			StartCoroutine(ExitCombatMode());
		} else {
			print ("notcomabtmode");
		}
		StartCoroutine(RefreshExpBar());
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10f);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/questbot"),Menuu.soundLevel/10f);
		
		RefreshGearMods();
		
		menuGearMods.SetActive(true);
		// Tells the modWires object to play its Animd2 handler.
		modWires.gameObject.SendMessage("Animd2");
		
		inventoryMain.SetActive(true);
		inventoryOpen = true;
	}
	
	public void NPCQuest() {
		if (combatMode) {
			exitingcombatmode=true;
			print ("exitcombatmode");
			StartCoroutine(ExitCombatMode());
	
		} else {
			print ("notcomabtmode");
		}
		StartCoroutine(RefreshExpBar());
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10f);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/questbot"),Menuu.soundLevel/10f);
		
		RefreshQuestProgress();
		menuQuest.SetActive(true);
		
		inventoryMain.SetActive(true);
		inventoryOpen = true;
	}
	
	public void GearForge() {
		StartCoroutine(RefreshExpBar());
		txtCraftName[0].text = "Gear Forge";
		txtCraftName[1].text = txtCraftName[0].text;
		txtCraftTip[0].text = "Combine 3 different Emblems of the same tier.";
		txtCraftTip[1].text = txtCraftTip[0].text;
		barCraft.GetComponent<Renderer>().material = (Material)Resources.Load ("mat/barForge");
		// craftType selects the station: 0 is the gear forge, 1 alchemy and 2 cooking.
		craftType = 0;
		// Progress and the bar are zeroed before Crafting starts, so a previous session's value
		// does not carry over.
		craftValue = 0;
		barCraft.transform.localScale = new Vector3(0,.6f,1);
		crafting = true;
		bRecipe.SetActive(true);
		StartCoroutine(Crafting());
		menuCraftObj.GetComponent<Renderer>().material = (Material)Resources.Load ("mat/menuForge");
		menuCraft.SetActive(true);
		CraftCheck();
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load ("Au/invOpen"), Menuu.soundLevel/10f);
		
		inventoryMain.SetActive(true);
		inventoryOpen = true;
	}
	
	void RefreshGatherStorage() {
		int a = 0;
		for (a=0;a<9;a++) {
			gatherStorageIcon[a].GetComponent<Renderer>().material = (Material)Resources.Load("i/i"+gatherStorage[a].id);
			AnimIcon aIcon = (AnimIcon)gatherStorageIconBack[a].GetComponent("AnimIcon");
			// Follows the same background rule as RefreshInventory, but all 9 gather slots show a
			// quantity above 1.
			if (gatherStorage[a].id>=2000 || gatherStorage[a].id<300) {
				gatherStorageIconBack[a].SetActive(false);
				aIcon.anim = 0;
			} else {
				gatherStorageIconBack[a].GetComponent<Renderer>().material = (Material)Resources.Load("iBack"+gatherStorage[a].tier);
				if (gatherStorage[a].tier==3) {
					aIcon.anim = 1;
				} else {
					aIcon.anim = 0;
				}
				gatherStorageIconBack[a].SetActive(true);
			}
			if (gatherStorage[a].q>1) {
				txtQgatherStorage[a].text = ""+gatherStorage[a].q;
			} else {
				txtQgatherStorage[a].text = "";
			}
		}
		

	}
	
	void RefreshShipDroids() {
		for (int a = 0; a < 6; a++) {
			// Each droid's icon material is chosen by its level, for example mat/sd5.
			shipDroidIcon[a].GetComponent<Renderer>().material = (Material)Resources.Load ("mat/sd"+shipDroid[a]);
		}
	}
	
	public void Gather() {
		StartCoroutine(RefreshExpBar());
		RefreshGatherStorage();
		RefreshShipDroids();
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load ("Au/invOpen"), Menuu.soundLevel/10f);
		
		inventoryMain.SetActive(true);
		inventoryOpen = true;
		
		menuGather.SetActive(true);
	}
	
	public void Cooking() {
		craftType = 2;
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load ("Au/invOpen"), Menuu.soundLevel/10f);
		
		inventoryMain.SetActive(true);
		inventoryOpen = true;
	}
	
	public void Alchemy() {
		StartCoroutine(RefreshExpBar());
		craftType = 1;
		// The book has 2 pages here against 6 at the other forges.
		curRecipePage = 0;
		barCraft.GetComponent<Renderer>().material = (Material)Resources.Load ("mat/barAlch");
		txtCraftName[0].text = "Alchemy Station";
		txtCraftName[1].text = txtCraftName[0].text;
		txtCraftTip[0].text = "Combine 3 Plants, Bugs, or Monster Parts.";
		txtCraftTip[1].text = txtCraftTip[0].text;
		menuCraftObj.GetComponent<Renderer>().material = (Material)Resources.Load ("mat/menuAlchemy");
		// As in GearForge, progress is zeroed before the Crafting loop starts.
		craftValue = 0;
		barCraft.transform.localScale = new Vector3(0,.6f,1);
		crafting = true;
		StartCoroutine(Crafting());
		menuCraft.SetActive(true);
		CraftCheck();
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load ("Au/invOpen"), Menuu.soundLevel/10f);
		
		inventoryMain.SetActive(true);
		inventoryOpen = true;
	}
	
}
