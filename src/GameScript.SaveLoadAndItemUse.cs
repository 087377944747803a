/*
 * Saves a character's progress to PlayerPrefs (the PreviewLabs class aliased above) as integer
 * keys, reads it back, and carries out the use of an inventory item. SaveGame, SaveStorage and
 * LoadGame must spell every key the same way. Keys built from Menuu.curChar belong to one
 * character; the others are shared. UseItem checks the slot and the usingItem flag, then starts
 * the UseItemFinal coroutine. That coroutine either applies a consumable's effect through the
 * Recover helpers or, for block ids of 2000 and up, picks a hover sprite and enters build mode.
 * UsingItem clears the flag after a short delay.
 */
using UnityEngine;
using System.Collections;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public partial class GameScript : MonoBehaviour {
	
	/// <summary>
	/// Saves the character's progress. Keys with the Menuu.curChar prefix belong to one character;
	/// unprefixed keys ("sd", "arena", quests, gather, storage, recipes, storageLevel) are shared
	/// by every character on this device. saveShip == 1 also saves both ship chunk worlds.
	/// </summary>
	public void SaveGame(int saveShip){
		// When savingGame is already true the call only logs and writes nothing.
		if(!savingGame){
			print("SaveGame()");
			// The two ship chunk worlds are saved before any PlayerPrefs key is written.
			if(saveShip == 1){
				chunkWorld.SaveShip();
				chunkWorldWall.SaveShip();
			}
			savingGame = true;
			PlayerPrefs.SetInt(Menuu.curChar+"aq", allegianceQuest);
			PlayerPrefs.SetInt(Menuu.curChar+"choice", choice);
			PlayerPrefs.SetInt(Menuu.curChar+"lifetime", MenuScript.lifetime);
			
			// Per-character arrays use the prefix, a short tag and the index. For example, stat 4
			// is stored under curChar + "cS4" and combat chip 37 under curChar + "cc37".
			for(int i = 0; i < 11; i++){
				PlayerPrefs.SetInt(Menuu.curChar+"cS"+i, Menuu.characterStat[i]);
			}
			for(int i = 0; i < 38; i++){
				PlayerPrefs.SetInt(Menuu.curChar+"cc"+i, combatChips[i]);
			}
			// shipDroid has no curChar prefix, so every character reads the same six "sd" values.
			// playerBaseStat uses the prefix.
			for(int i = 0; i < 6; i++){
				PlayerPrefs.SetInt("sd"+i, shipDroid[i]);
				PlayerPrefs.SetInt(Menuu.curChar+"pStat"+i, playerBaseStat[i]);
			}
			for(int i = 0; i < 5; i++){
				PlayerPrefs.SetInt("arena"+i, arenaUnlocked[i]);
			}
			
			// Three quest slots are stored under keys that begin with the slot index, such as
			// "2qRewardQ". They carry no curChar prefix.
			for(int i=0; i<3; i++){
				PlayerPrefs.SetInt("qCompleted", questsCompleted);
				PlayerPrefs.SetInt(i+"qType", quest[i].type);
				PlayerPrefs.SetInt(i+"qNumberOf", quest[i].numberOf);
				PlayerPrefs.SetInt(i+"qThingID", quest[i].thingID);
				PlayerPrefs.SetInt(i+"qChallenge", quest[i].challengeLevel);
				PlayerPrefs.SetInt(i+"qTier", quest[i].tier);
				PlayerPrefs.SetInt(i+"qNumberOf2", quest[i].numberOf2);
				PlayerPrefs.SetInt(i+"qRewardID", quest[i].rewardID);
				PlayerPrefs.SetInt(i+"qRewardQ", quest[i].rewardQ);
				
			}
			// Each of the 45 inventory slots writes 11 keys, 495 keys in all. Slot 3's id goes
			// under curChar + "3id" and its second aspect level under curChar + "3aL1". LoadGame
			// reads these same names back.
			for(int i=0; i<(45); i++){//inventory
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"id", inventory[i].id);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"q", inventory[i].q);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"exp", inventory[i].exp);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"tier", inventory[i].tier);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"corrupted", inventory[i].corrupted);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"a0", inventory[i].aspect[0]);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"a1", inventory[i].aspect[1]);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"a2", inventory[i].aspect[2]);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"aL0", inventory[i].aspectLvl[0]);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"aL1", inventory[i].aspectLvl[1]);
				PlayerPrefs.SetInt(Menuu.curChar + ""+i+"aL2", inventory[i].aspectLvl[2]);
			}
			// The gather and storage blocks use the same 11 fields per slot as the inventory,
			// under fixed "gather" and "storage" prefixes.
			for(int i=0; i<9; i++){//gather
				PlayerPrefs.SetInt("gather"+i+"id", gatherStorage[i].id);
				PlayerPrefs.SetInt("gather"+i+"q", gatherStorage[i].q);
				PlayerPrefs.SetInt("gather"+i+"exp", gatherStorage[i].exp);
				PlayerPrefs.SetInt("gather"+i+"tier", gatherStorage[i].tier);
				PlayerPrefs.SetInt("gather"+i+"corrupted", gatherStorage[i].corrupted);
				PlayerPrefs.SetInt("gather"+i+"a0", gatherStorage[i].aspect[0]);
				PlayerPrefs.SetInt("gather"+i+"a1", gatherStorage[i].aspect[1]);
				PlayerPrefs.SetInt("gather"+i+"a2", gatherStorage[i].aspect[2]);
				PlayerPrefs.SetInt("gather"+i+"aL0", gatherStorage[i].aspectLvl[0]);
				PlayerPrefs.SetInt("gather"+i+"aL1", gatherStorage[i].aspectLvl[1]);
				PlayerPrefs.SetInt("gather"+i+"aL2", gatherStorage[i].aspectLvl[2]);
			}
			// The 360 storage slots write 3960 keys on each save. SaveStorage repeats this loop
			// key for key.
			for(int i=0; i<(360); i++){//storage
				PlayerPrefs.SetInt("storage"+i+"id", storage[i].id);
				PlayerPrefs.SetInt("storage"+i+"q", storage[i].q);
				PlayerPrefs.SetInt("storage"+i+"exp", storage[i].exp);
				PlayerPrefs.SetInt("storage"+i+"tier", storage[i].tier);
				PlayerPrefs.SetInt("storage"+i+"corrupted", storage[i].corrupted);
				PlayerPrefs.SetInt("storage"+i+"a0", storage[i].aspect[0]);
				PlayerPrefs.SetInt("storage"+i+"a1", storage[i].aspect[1]);
				PlayerPrefs.SetInt("storage"+i+"a2", storage[i].aspect[2]);
				PlayerPrefs.SetInt("storage"+i+"aL0", storage[i].aspectLvl[0]);
				PlayerPrefs.SetInt("storage"+i+"aL1", storage[i].aspectLvl[1]);
				PlayerPrefs.SetInt("storage"+i+"aL2", storage[i].aspectLvl[2]);
			}
			// The three unlock grids are flattened into "0p", "1p" and "2p" keys with row then
			// column. For example, recipeUnlocked0[3,7] becomes "0p3r7" and ultLocksUnlocked[5,35]
			// becomes "2p5r35".
			for(int i=0; i<10; i++){
				for(int j=0; j<12; j++){
					PlayerPrefs.SetInt("0p"+i+"r"+j, recipeUnlocked0[i,j]);
				}
			}
			for(int i=0; i<2; i++){
				for(int j=0; j<12; j++){
					PlayerPrefs.SetInt("1p"+i+"r"+j, recipeUnlocked1[i,j]);
				}
			}
			for(int i=0; i<6; i++){
				for(int j=0; j<36; j++){
					PlayerPrefs.SetInt("2p"+i+"r"+j, ultLocksUnlocked[i,j]);
				}
			}
			// Current hp, mana and experience are per character. storageLevel is shared.
			PlayerPrefs.SetInt(Menuu.curChar + "hp", hp);
			PlayerPrefs.SetInt(Menuu.curChar + "mana", mana);
			PlayerPrefs.SetInt(Menuu.curChar + "exp", playerExp);
			PlayerPrefs.SetInt("storageLevel", storageLevel);
			savingGame = false;
		}else{
			print ("Attempting to SaveGame(), but already saving.");
		}
	}
	
	/// <summary>
	/// Writes only the storage grid, with exactly the key names SaveGame uses. Any change to the
	/// storage key layout must be made in both places and in LoadGame.
	/// </summary>
	private void SaveStorage(){
		for(int i=0; i<(360); i++){//storage
			PlayerPrefs.SetInt("storage"+i+"id", storage[i].id);
			PlayerPrefs.SetInt("storage"+i+"q", storage[i].q);
			PlayerPrefs.SetInt("storage"+i+"exp", storage[i].exp);
			PlayerPrefs.SetInt("storage"+i+"tier", storage[i].tier);
			PlayerPrefs.SetInt("storage"+i+"corrupted", storage[i].corrupted);
			PlayerPrefs.SetInt("storage"+i+"a0", storage[i].aspect[0]);
			PlayerPrefs.SetInt("storage"+i+"a1", storage[i].aspect[1]);
			PlayerPrefs.SetInt("storage"+i+"a2", storage[i].aspect[2]);
			PlayerPrefs.SetInt("storage"+i+"aL0", storage[i].aspectLvl[0]);
			PlayerPrefs.SetInt("storage"+i+"aL1", storage[i].aspectLvl[1]);
			PlayerPrefs.SetInt("storage"+i+"aL2", storage[i].aspectLvl[2]);
		}
	}

	/// <summary>
	/// Calls ResetStatics first, then fills each field from the keys SaveGame writes. Where
	/// LoadGame reads a key that SaveGame does not write (the "quest" entries), the value comes
	/// from wherever else it was stored.
	/// </summary>
	private void LoadGame(){
		print("LoadGame()");
		ResetStatics();
		MenuScript.lifetime = PlayerPrefs.GetInt(Menuu.curChar+"lifetime");
		allegianceQuest = PlayerPrefs.GetInt(Menuu.curChar+"aq");
		choice = PlayerPrefs.GetInt(Menuu.curChar+"choice");
		// The loop counts here (11, 38, 45, 9, 360, 6, 5) must match SaveGame's. A larger count
		// would read keys that were never written.
		for(int i = 0; i < 11; i++){
			Menuu.characterStat[i] = PlayerPrefs.GetInt(Menuu.curChar+"cS"+i);
		}
		for(int i = 0; i < 38; i++){
			combatChips[i] = PlayerPrefs.GetInt(Menuu.curChar+"cc"+i);
		}
		for(int i=0; i<(45); i++){//inventory
			inventory[i].id = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"id");
			inventory[i].q = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"q");
			inventory[i].exp = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"exp");
			inventory[i].tier = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"tier");
			inventory[i].corrupted = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"corrupted");
			inventory[i].aspect[0] = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"a0");
			inventory[i].aspect[1] = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"a1");
			inventory[i].aspect[2] = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"a2");
			inventory[i].aspectLvl[0] = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"aL0");
			inventory[i].aspectLvl[1] = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"aL1");
			inventory[i].aspectLvl[2] = PlayerPrefs.GetInt(Menuu.curChar + ""+i+"aL2");
		}
		for(int i=0; i<9; i++){//gather
			gatherStorage[i].id = PlayerPrefs.GetInt("gather"+i+"id");
			gatherStorage[i].q = PlayerPrefs.GetInt("gather"+i+"q");
			gatherStorage[i].exp = PlayerPrefs.GetInt("gather"+i+"exp");
			gatherStorage[i].tier = PlayerPrefs.GetInt("gather"+i+"tier");
			gatherStorage[i].corrupted = PlayerPrefs.GetInt("gather"+i+"corrupted");
			gatherStorage[i].aspect[0] = PlayerPrefs.GetInt("gather"+i+"a0");
			gatherStorage[i].aspect[1] = PlayerPrefs.GetInt("gather"+i+"a1");
			gatherStorage[i].aspect[2] = PlayerPrefs.GetInt("gather"+i+"a2");
			gatherStorage[i].aspectLvl[0] = PlayerPrefs.GetInt("gather"+i+"aL0");
			gatherStorage[i].aspectLvl[1] = PlayerPrefs.GetInt("gather"+i+"aL1");
			gatherStorage[i].aspectLvl[2] = PlayerPrefs.GetInt("gather"+i+"aL2");
		}
		for(int i=0; i<(360); i++){//storage
			storage[i].id = PlayerPrefs.GetInt("storage"+i+"id");
			storage[i].q = PlayerPrefs.GetInt("storage"+i+"q");
			storage[i].exp = PlayerPrefs.GetInt("storage"+i+"exp");
			storage[i].tier = PlayerPrefs.GetInt("storage"+i+"tier");
			storage[i].corrupted = PlayerPrefs.GetInt("storage"+i+"corrupted");
			storage[i].aspect[0] = PlayerPrefs.GetInt("storage"+i+"a0");
			storage[i].aspect[1] = PlayerPrefs.GetInt("storage"+i+"a1");
			storage[i].aspect[2] = PlayerPrefs.GetInt("storage"+i+"a2");
			storage[i].aspectLvl[0] = PlayerPrefs.GetInt("storage"+i+"aL0");
			storage[i].aspectLvl[1] = PlayerPrefs.GetInt("storage"+i+"aL1");
			storage[i].aspectLvl[2] = PlayerPrefs.GetInt("storage"+i+"aL2");
		}
		for(int i = 0; i < 6; i++){
			playerBaseStat[i] = PlayerPrefs.GetInt(Menuu.curChar+"pStat"+i);
		}
		for(int i = 0; i < 5; i++){
			arenaUnlocked[i] = PlayerPrefs.GetInt("arena"+i);
		}
		for(int i=0; i<10; i++){
			for(int j=0; j<12; j++){
				recipeUnlocked0[i,j] = PlayerPrefs.GetInt("0p"+i+"r"+j);
			}
		}
		for(int i=0; i<2; i++){
			for(int j=0; j<12; j++){
				recipeUnlocked1[i,j] = PlayerPrefs.GetInt("1p"+i+"r"+j);
			}
		}
		for(int i=0; i<6; i++){
			for(int j=0; j<36; j++){
				ultLocksUnlocked[i,j] = PlayerPrefs.GetInt("2p"+i+"r"+j);
			}
		}
		// The 20 questline stages come from shared keys "quest0" to "quest19".
		for(int i = 0; i < 20; i++){
			questline[i] = PlayerPrefs.GetInt("quest"+i);
		}
		// When startingGear is 0 the character gets its first setup: the flag is set and stored,
		// starting gear is granted, and combat chip 0 is unlocked and stored at once under curChar
		// + "cc0".
		if(startingGear == 0){
			startingGear = 1;
			PlayerPrefs.SetInt(Menuu.curChar+"starting", 1);
			StartingGear();
			combatChips[0] = 1;
			PlayerPrefs.SetInt(Menuu.curChar+"cc"+0, 1);
		}
		// Both refreshes start after the inventory and storage arrays have been filled from
		// PlayerPrefs.
		StartCoroutine(RefreshInventory());
		StartCoroutine(RefreshStoragePage(0));
		storageLevel = PlayerPrefs.GetInt("storageLevel");
		// A read of 0 is raised to 1, so storageLevel is at least 1 after loading.
		if(storageLevel == 0)
			storageLevel = 1;

		RefreshCombatBar();
		// A questline[2] value of 1 is moved on to 2, and the change is written back right away.
		if(questline[2] == 1){
			questline[2] = 2;
			PlayerPrefs.SetInt("quest2",2);
		}
		menuDeathing = false;
	}
	
	/// <summary>
	/// Only ids 1 to 299 and ids of 2000 and up can be used; 0 and 300 to 1999 do nothing. Use is
	/// refused while dead or leaving combat mode. usingItem blocks a second use until UsingItem or
	/// UseItemFinal clears it.
	/// </summary>
	private void UseItem(int slot){
		if(!dead && !exitingcombatmode){
			if(inventory[slot].id < 300 && inventory[slot].id != 0){
				if(!usingItem){
					usingItem = true;
					StartCoroutine(UseItemFinal(slot));
				}
			}
			else if(inventory[slot].id >= 2000 && inventory[slot].id != 0){
				if(!usingItem){
					usingItem = true;
					StartCoroutine(UseItemFinal(slot));
				}
			}
		}
		
	}
	/// <summary>
	/// The RPC reports the requested amount n, not the amount actually gained. For example, energy
	/// 95 of 100 plus 10 shows 10 but stops at 100.
	/// </summary>
	private void RecoverStamina(int n){
		energy += n;
		MenuScript.player.GetComponent<NetworkView>().RPC("ENERGYTEXT", RPCMode.All, n);
		if(energy > maxenergy)
			energy = maxenergy;
		UpdateEnergy();
	}
	private void RecoverMana(int n){
		mana += n;
		MenuScript.player.GetComponent<NetworkView>().RPC("MANATEXT", RPCMode.All, n);
		if(mana > maxmana)
			mana = maxmana;
		UpdateMana();
	}
	public void RecoverHP(int n){
		// Healing is skipped at 0 hp or below, so a potion cannot revive.
		if(hp > 0){
			hp += n;
			MenuScript.player.GetComponent<NetworkView>().RPC("HEALTEXT", RPCMode.All, n);
			if(hp > maxhp)
				hp = maxhp;
			UpdateHP();
		}
	}
	/// <summary>
	/// Sets the shared "lightsworn" flag to 1, which blocks any later use of item 56 on this
	/// device. It then makes three TD calls with 9999.
	/// </summary>
	private void LightSworn(){
		PlayerPrefs.SetInt("lightsworn", 1);
		TD(9999);
		TD(9999);
		TD(9999);
	}
	/// <summary>
	/// The crystal object is shown, with a burst effect, only for allegiance 0 once allegianceQuest
	/// is past 2; otherwise it is hidden. From allegianceQuest 10, choice 3 hides both atlas and
	/// lenny, and choice 2 hides only atlas.
	/// </summary>
	public void AetherCrystal(){
		if(Menuu.curAllegiance == 0 && allegianceQuest > 2){
			crystalObj.SetActive(true);
			Instantiate(Resources.Load("clickBurst2"), crystalObj.transform.position, Quaternion.identity);
		}
		else{
			crystalObj.SetActive(false);
		}
		
		if(Menuu.curAllegiance == 0 && allegianceQuest >= 10 && choice == 3){
			atlas.SetActive(false);
			lenny.SetActive(false);
		}
		if(Menuu.curAllegiance == 0 && allegianceQuest >= 10 && choice == 2){
			atlas.SetActive(false);
		}
	}
	
	/// <summary>
	/// For the animation, the item's id goes into equippedIDs[0] for a moment. The old id is kept
	/// in tempID and put back, then broadcast again, 0.1 s after the effect.
	/// </summary>
	private IEnumerator UseItemFinal(int slot){
		int tempID = equippedIDs[0];
		equippedIDs[0] = inventory[slot].id;
		// For consumables usingItem stays true through the 0.5 s wait and then 0.2 s more in
		// UsingItem, about 0.7 s in all. Block items clear it at once.
		if(inventory[slot].id < 2000){
			MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 2, dead);
			MenuScript.player.SendMessage("Use");
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(UsingItem());
			inventoryBarObj[slot].GetComponent<Animation>().Play();
		}
		else{
			usingItem = false;
		}
		// The effect runs after the 0.5 s wait and reads inventory[slot] again. It acts on
		// whatever the slot holds at that moment.
		if(inventory[slot].id < 2000){
			switch(inventory[slot].id){
				
			// Portal items add 3 uses to a fixed portalUses index and store it under the shared
			// key "portalUses" plus that index.
			case 44: //aether portal
				portalUses[12] += 3;
				PlayerPrefs.SetInt("portalUses12", portalUses[12]);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
				
			case 46: //portal to crystal
				// Item 46 works only above y 90 and left of x -230, and only at allegianceQuest 2
				// under allegiance 0. Anywhere else it is not used up.
				if(MenuScript.player.transform.position.x < -230f){
					if(MenuScript.player.transform.position.y > 90f){
						if(allegianceQuest == 2  &&  Menuu.curAllegiance == 0){
							allegianceQuest = 3;
							LevelUpAllegiance();
							AetherCrystal();
							inventory[slot].q -= 1;
							RefreshSlot(slot);
						}
					}
				}
				break;
			case 47: //purify platinum
				MenuScript.player.GetComponent<NetworkView>().RPC("PLATINUM", RPCMode.All);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
				
			case 48: //pirate portal
				portalUses[11] += 3;
				PlayerPrefs.SetInt("portalUses11", portalUses[11]);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			
			case 50: // ARCADE QUEST - GLOBAL AETHER
				GlobAether();
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 54:
				// The host opens the box itself. A client sends the player's position to the
				// server by RPC instead. Either way the item is used up here.
				if(Network.isServer){
					MysteryBox(MenuScript.player.transform.position);
				}
				else{
					GetComponent<NetworkView>().RPC("MysteryBox", RPCMode.Server, MenuScript.player.transform.position);
				}
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
				
			case 55: //labs portal
				portalUses[8] += 3;
				PlayerPrefs.SetInt("portalUses8", portalUses[8]);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
				
			case 56: //special war echo
				// Used only while the shared "lightsworn" flag is 0. LightSworn sets it to 1, so
				// each device can use one.
				if(PlayerPrefs.GetInt("lightsworn") == 0){
					LightSworn();
					inventory[slot].q -= 1;
					RefreshSlot(slot);
				}
				break;
			
			case 58:
				if(Network.isServer){
					EpicPrize(MenuScript.player.transform.position);
				}
				else{
					GetComponent<NetworkView>().RPC("EpicPrize", RPCMode.Server, MenuScript.player.transform.position);
				}
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
				
			case 60: //healing
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverHP(2);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 61: //mana potion
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverMana(5);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 62: //stamina potion
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverStamina(10);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 64:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				// Status cures subtract 50 and stop at 0. For example, poison 30 becomes 0 and
				// poison 80 becomes 30.
				poison -= 50;
				if(poison < 0) poison = 0;
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 65: //healing
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverHP(5);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 66: //mana potion
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverMana(15);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 67: //stamina potion
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverStamina(30);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 68:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				frost -= 50;
				if(frost < 0) frost = 0;
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 69:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				burn -= 50;
				if(burn < 0) burn = 0;
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 70:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverHP(12);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 71:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverMana(30);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 72:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverStamina(100);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			// Item 73 restores all three pools in one use, and each Recover call sends its own RPC
			// text.
			case 73:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverHP(12);
				RecoverMana(30);
				RecoverStamina(100);
				inventory[slot].q -= 1;
				RefreshSlot(slot);
				break;
			}
			
		}
		else{
			
			inventoryBarObj[slot].GetComponent<Animation>().Play();
			curBlockID = inventory[slot].id;
			curBlockSlot = slot;
			Renderer rend = hoverSprite.GetComponent<Renderer>();
			// Ids 2100 to 2199 and 2400 and up load their own "construct/c" + id material at full
			// scale. The other block ids use a 4 by 4 spritesheet (scale 0.25) with a cell offset
			// from GetOffset.
			if((curBlockID >= 2100 && curBlockID < 2200)  ||  curBlockID >= 2400){
				rend.material = (Material)Resources.Load("construct/c" + curBlockID);
				rend.material.mainTextureScale = new Vector2(1f, 1f);
			}
			else {
				rend.material = (Material)Resources.Load("construct/spritesheet");
				rend.material.mainTextureScale = new Vector2(0.25f,0.25f);
				rend.material.mainTextureOffset = GetOffset(curBlockID);
			}
			// Ids 2200 to 2299 are placed 2 units forward on z. Others sit at the origin.
			if(curBlockID >= 2200 && curBlockID < 2300){
				hoverSprite.transform.localPosition = new Vector3(0f, 0f, 2f);
			}
			else{
				hoverSprite.transform.localPosition = new Vector3(0f, 0f, 0f);
			}
			// When build mode is already on, choosing a block only changes the hover sprite and
			// plays the build sound.
			if(!buildMode)
				EnterBuildMode();
			else
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/buildmode"));
			
		}
		yield return new WaitForSeconds(0.1f);
		equippedIDs[0] = tempID;
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
	}
	/// <summary>
	/// Maps a block id to the lower-left corner of its spritesheet cell in quarter steps. Only
	/// 2000, 2001, 2002 and 2200 are listed; any other id gets (0, 0), the same as 2000. For
	/// example, 2001 gives (0.25, 0.25).
	/// </summary>
	private Vector2 GetOffset(int id){
        Vector2 offset = new Vector2(0f,0f);
        switch(id) {
		case 2000:
			offset = new Vector2(0f,0f);
			break;
		case 2001:
			offset = new Vector2(.25f,0.25f);
			break;
		case 2002:
			offset = new Vector2(.5f, 0f);
			break;
		case 2200:
			offset = new Vector2(0.25f, 0f);
			break;
		}
		return offset;
	}
	
	/// <summary>
	/// Does nothing in combat mode. Build mode opens only for the host while inShip; otherwise
	/// Error(9) is shown. An open inventory is closed first: its menus are hidden, forging is
	/// ended, and any held or crafting items are dropped.
	/// </summary>
	private void EnterBuildMode(){
		if(combatMode)
			return;
		if(Network.isServer && inShip){
			txtBuild.SetActive(false);
			if(inventoryMain.activeSelf){
				menuStorage.SetActive(false);
				menuBook.SetActive(false);
				menuEmblemForge.SetActive(false);
				menuGather.SetActive(false);
				menuCraft.SetActive(false);
				menuTrasher.SetActive(false);
				menuStory.SetActive(false);
				menuPrism.SetActive(false);
				
				inventoryOpen = false;
				inventoryMain.SetActive(false);
				hoverItem.SetActive(false);
				emblemAgain = false;
				if(emblemForging)
					EmblemForging();
				if(holdingItem.id != 0)
					DropItem();
				DropCraftItems();
				crafting = false;
				canCraft = false;
			}
			StartCoroutine(CameraZoom2(1));
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/buildmode"), Menuu.soundLevel / 10f);
			buildMode = true;
			buildBar.SetActive(true);
			buildGrid.SetActive(true);
			hoverBuild.SetActive(true);
		}
		else{
			Error(9);
		}
	}
	/// <summary>
	/// Only the host leaves build mode. The build hint comes back only when the player is in the
	/// ship.
	/// </summary>
	public void ExitBuildMode(){
		if(Network.isServer){
			if(inShip)
				txtBuild.SetActive(true);
			StartCoroutine(CameraZoom2(0));
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/buildMode2"), Menuu.soundLevel / 10f);
			buildMode = false;
			buildBar.SetActive(false);
			buildGrid.SetActive(false);
			hoverBuild.SetActive(false);
		}
	}
	
	/// <summary>
	/// Clears usingItem 0.2 s after UseItemFinal starts it, which ends the lockout for consumables.
	/// </summary>
	private IEnumerator UsingItem(){
		yield return new WaitForSeconds(0.2f);
		usingItem = false;
	}
}
