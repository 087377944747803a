/*
 * Drives the player's HUD mode transitions and stat bars: talking and combat modes are entered and
 * left by coroutines that play the black bars, action bar and talking menu forward or in reverse,
 * zoom the camera, and re-broadcast the player's appearance over the network. HP, energy and mana
 * are recomputed from level and final stats, clamped by augment-specific caps, and drawn as bars
 * where 100 points is a scale of 1. Damage, death sparing and revival update hp and then call
 * UpdateHP. The file also handles pausing, quitting with a save, wiping the inventory and
 * refreshing loot chests.
 */
using UnityEngine;
using System.Collections;
public partial class GameScript : MonoBehaviour {
	
     /// <summary>
     /// Plays the talking menu's animation forward and shows it, then hides it again after a fixed
     /// 10 seconds.
     /// </summary>
     IEnumerator EnterTalking2(){ 
		menuTalking.GetComponent<Animation>()["talkingMenu"].speed = 1; menuTalking.GetComponent<Animation>().Play(); 
		menuTalking.SetActive(true);
		yield return new WaitForSeconds(10); menuTalking.SetActive(false); }
	IEnumerator EnterTalking(){ if(holdingItem.id != 0){ //don't haul a corpse around
			DropItem(); }
		// The bars are activated before playing so their animations are visible; ExitTalking
		// deactivates them again once its reverse play has run.
		blackBar[0].SetActive(true); blackBar[1].SetActive(true);
		inventoryBar.GetComponent<Animation>()["actionbr"].speed = 1;
		blackBar[0].GetComponent<Animation>()["black1"].speed = 1;
		blackBar[1].GetComponent<Animation>()["black2"].speed = 1; 
		menuTalking.GetComponent<Animation>()["talkingMenu"].speed = 1;
		blackBar[0].GetComponent<Animation>().Play(); blackBar[1].GetComponent<Animation>().Play(); menuTalking.GetComponent<Animation>().Play(); StartCoroutine(CameraZoom(0)); menuTalking.SetActive(true); 
		Cursor.visible = true; inventoryBar.GetComponent<Animation>().Play();
		talking = true; 
		yield return null; }
	
	/// <summary>
	/// The exitTalking flag makes overlapping calls do nothing until the running exit finishes, so
	/// the reverse animations are not restarted mid-play.
	/// </summary>
	IEnumerator ExitTalking(){ if(exitTalking == false){ exitTalking = true; 
			MenuScript.player.SendMessage("CM", 1); 
			// A speed of -1 with time set to the clip's length plays each clip backwards from its
			// end, undoing the forward play from EnterTalking.
			blackBar[0].GetComponent<Animation>()["black1"].speed = -1;
			blackBar[0].GetComponent<Animation>()["black1"].time = blackBar[0].GetComponent<Animation>()["black1"].length;
			blackBar[1].GetComponent<Animation>()["black2"].speed = -1;
			blackBar[1].GetComponent<Animation>()["black2"].time = blackBar[1].GetComponent<Animation>()["black2"].length;
			menuTalking.GetComponent<Animation>()["talkingMenu"].speed = -1;
			menuTalking.GetComponent<Animation>()["talkingMenu"].time = menuTalking.GetComponent<Animation>()["talkingMenu"].length;
			inventoryBar.GetComponent<Animation>()["actionbr"].speed = -1;
			inventoryBar.GetComponent<Animation>()["actionbr"].time = inventoryBar.GetComponent<Animation>()["actionbr"].length;
			blackBar[0].GetComponent<Animation>().Play(); 
			blackBar[1].GetComponent<Animation>().Play(); 
			menuTalking.GetComponent<Animation>().Play(); yield return new WaitForSeconds(0.2f); StartCoroutine(CameraZoom(1)); 
			// The 0.2 s and 0.15 s waits let the reverse animations run before the bars and menu
			// are deactivated and talking is cleared.
			Cursor.visible = true; inventoryBar.GetComponent<Animation>().Play(); yield return new WaitForSeconds(0.15f); blackBar[0].SetActive(false);
			blackBar[1].SetActive(false); menuTalking.SetActive(false); talking = false; exitTalking = false; }}
		
	/// <summary>
	/// Build mode and any talking state are closed first, so combat mode starts from the plain HUD.
	/// </summary>
	IEnumerator EnterCombatMode(){  if(buildMode){ ExitBuildMode(); } 
		// All six combat chip animations are rewound to their first frame.
		for(int i =0; i < 6; i ++){
			combatChipObj[i].GetComponent<Animation>().Rewind(); }
		if(talking){ StartCoroutine(ExitTalking()); } MenuScript.player.SendMessage("CM", 2);
		// Volume is soundLevel / 10, so a soundLevel of 10 plays at full volume and 5 at half; the
		// same scaling is used for every one-shot sound here.
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/combat"), Menuu.soundLevel / 10);
		blackBar[0].SetActive(true); blackBar[1].SetActive(true);
		inventoryBar.GetComponent<Animation>()["actionbr"].speed = 1;
		blackBar[0].GetComponent<Animation>()["black1"].speed = 1;
		blackBar[1].GetComponent<Animation>()["black2"].speed = 1;
		blackBar[0].GetComponent<Animation>().Play(); blackBar[1].GetComponent<Animation>().Play();
		// combatMode is set only after the 0.2 s bar animation, and the cursor is hidden in favour
		// of the action cursor.
		yield return new WaitForSeconds(0.2f); combatMode = true; StartCoroutine(CameraZoom(0)); Cursor.visible = false; 
		inventoryBar.GetComponent<Animation>().Play(); actionCursor.SetActive(true); skillBar.SetActive(true);
		// Removing the view's buffered RPCs before sending the new buffered "UA" keeps only the
		// latest appearance call for players who join later; mode 1 is sent here, and 0 by the
		// exit paths.
		Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 1, dead);
		// combatSwitching is cleared only after about 0.35 s in total, so it stays set for the
		// whole transition.
		yield return new WaitForSeconds(0.15f);
		combatSwitching = false;
	}
	public void ExitCM(){ StartCoroutine(ExitCombatMode()); }
	/// <summary>
	/// Leaves combat mode at once, with no bar animations and no camera zoom; the black bars' state
	/// is not touched.
	/// </summary>
	public void ExitCM2(){
		MenuScript.player.SendMessage("CM", 1);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/combat2"), Menuu.soundLevel / 10);
		combatMode = false; Cursor.visible = true; actionCursor.SetActive(false); skillBar.SetActive(false);
		Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead); combatSwitching = false; }
	/// <summary>
	/// Leaves combat mode in a single call: the reverse animations are started, but the bars are
	/// deactivated at the end of the same call, with no wait in between.
	/// </summary>
	public void ExitCM3(){ MenuScript.player.SendMessage("CM", 1);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/combat2"), Menuu.soundLevel / 10);
		blackBar[0].GetComponent<Animation>()["black1"].speed = -1;
		blackBar[0].GetComponent<Animation>()["black1"].time = blackBar[0].GetComponent<Animation>()["black1"].length;
		blackBar[1].GetComponent<Animation>()["black2"].speed = -1;
		blackBar[1].GetComponent<Animation>()["black2"].time = blackBar[1].GetComponent<Animation>()["black2"].length;
		inventoryBar.GetComponent<Animation>()["actionbr"].speed = -1;
		inventoryBar.GetComponent<Animation>()["actionbr"].time = inventoryBar.GetComponent<Animation>()["actionbr"].length;
		blackBar[0].GetComponent<Animation>().Play();
		blackBar[1].GetComponent<Animation>().Play(); 
		combatMode = false;
		StartCoroutine(CameraZoom(1)); 
		Cursor.visible = true; actionCursor.SetActive(false); skillBar.SetActive(false);
		inventoryBar.GetComponent<Animation>().Play(); print("exited combat mode");
		Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
		blackBar[0].SetActive(false); blackBar[1].SetActive(false);
		combatSwitching = false; }
	/// <summary>
	/// Runs the reverse bar animations at double speed (-2), so they take half as long as in the
	/// other exits.
	/// </summary>
	IEnumerator ExitCombatMode(){  exitingcombatmode = true;
		MenuScript.player.SendMessage("CM", 1); GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/combat2"), Menuu.soundLevel / 10);
		blackBar[0].GetComponent<Animation>()["black1"].speed = -2;
		blackBar[0].GetComponent<Animation>()["black1"].time = blackBar[0].GetComponent<Animation>()["black1"].length;
		blackBar[1].GetComponent<Animation>()["black2"].speed = -2;
		blackBar[1].GetComponent<Animation>()["black2"].time = blackBar[1].GetComponent<Animation>()["black2"].length;
		inventoryBar.GetComponent<Animation>()["actionbr"].speed = -2; 
		inventoryBar.GetComponent<Animation>()["actionbr"].time = inventoryBar.GetComponent<Animation>()["actionbr"].length;
		blackBar[0].GetComponent<Animation>().Play();
		blackBar[1].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.1f); combatMode = false;  
		StartCoroutine(CameraZoom(1)); 
		Cursor.visible = true; actionCursor.SetActive(false); skillBar.SetActive(false);
		inventoryBar.GetComponent<Animation>().Play(); 
		Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
		yield return new WaitForSeconds(0.15f); blackBar[0].SetActive(false);
		// exitingcombatmode stays set 0.1 s longer than combatSwitching, so it covers the whole
		// exit, including that extra delay.
		blackBar[1].SetActive(false); combatSwitching = false; yield return new WaitForSeconds(0.1f); exitingcombatmode = false; 
	}
	void UpdateMaxHP(){
	
	}
	/// <summary>
	/// Integer division throughout: at level 20 with a final stat 0 of 40, maxhp = 3 + 10 + 10 =
	/// 23.
	/// </summary>
	public void UpdateHP(){ int b = GetFinalStat(0) / 4; 
		maxhp = 3 + (playerLevel / 2) + b;
		// The cap is 100, raised to 125 with augment 1; a maxhp between 101 and 125 is kept
		// unchanged under that augment.
		if(maxhp > 100){ if(Menuu.curAugment == 1){ if(maxhp > 125){ maxhp = 125; }} else { maxhp = 100; }}
		// Augment 17 applies a 50 cap to both values after the other caps.
		if(Menuu.curAugment == 17){ if(maxhp > 50){ maxhp = 50; } if(hp > 50){ hp = 50; }}
		if(hp > 100){ if(Menuu.curAugment == 1){ if(hp > 125){ hp = 125; }} else { hp = 100; }}
		// Only the drawn bar is clamped to maxhp; hp itself and the text may still show more than
		// maxhp.
		int hpBar = hp;
		if(hp > maxhp){ hpBar = maxhp; }
		// A scale of 1 stands for 100 points, and the back bar is 0.015 wider than maxhp so a
		// frame shows around a full bar.
		barHP.transform.localScale = new Vector3(hpBar * 0.01f, barHP.transform.localScale.y, barHP.transform.localScale.z);
		barHPback.transform.localScale = new Vector3((maxhp * 0.01f) + 0.015f, barHPback.transform.localScale.y, barHPback.transform.localScale.z);
		txtHP[0].text = string.Empty + hp + "/" + maxhp;
		txtHP[1].text = txtHP[0].text; 
	}
	
	/// <summary>
	/// Acts only for allegiance 0 at quest step 9; moving the quest to 10 makes any repeated call
	/// print and do nothing else.
	/// </summary>
	[RPC] void dVict(){ print(Menuu.curAllegiance + " dVict " + allegianceQuest); if(Menuu.curAllegiance == 0 && allegianceQuest == 9){ if(choice == 1){ allegianceQuest = 10; LevelUpAllegiance(); PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "storyline", 1);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10);
				// Both branches differ only in this reward code, picked by choice; the array is
				// passed to the spawned "i3" object's InitL at the player's position.
				int[] fakeItemCode = new int[11]{2600,1,0,0,0,0,0,0,0,0,0}; 
				GameObject rewardItem = (GameObject)MonoBehaviour.Instantiate(Resources.Load("i3"), MenuScript.player.transform.position, 
					Quaternion.identity); 
				rewardItem.SendMessage("InitL", fakeItemCode); return; 
			} else {
				allegianceQuest = 10; LevelUpAllegiance(); PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "storyline", 1);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10);
				int[] fakeItemCode = new int[11]{2601,1,0,0,0,0,0,0,0,0,0}; 
				GameObject rewardItem = (GameObject)MonoBehaviour.Instantiate(Resources.Load("i3"), MenuScript.player.transform.position, 
					Quaternion.identity); 
				rewardItem.SendMessage("InitL", fakeItemCode); return; 
			}
		} }
	/// <summary>
	/// Gives the third reward code under the same quest condition, and also unlocks arena 0 once,
	/// saving its flag and spawning "txtF" with a second glitter sound.
	/// </summary>
	[RPC] void dVict1(){ print(Menuu.curAllegiance + " dVict " + allegianceQuest); if(Menuu.curAllegiance == 0 && allegianceQuest == 9){ 
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10);
				int[] fakeItemCode = new int[11]{2602,1,0,0,0,0,0,0,0,0,0}; 
				GameObject rewardItem = (GameObject)MonoBehaviour.Instantiate(Resources.Load("i3"), MenuScript.player.transform.position, 
					Quaternion.identity); 
				rewardItem.SendMessage("InitL", fakeItemCode);
				allegianceQuest = 10; LevelUpAllegiance(); PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "storyline", 1); 
				if(arenaUnlocked[0] == 0){ Instantiate(Resources.Load("txtF"), MenuScript.player.transform.position, Quaternion.identity); PreviewLabs.PlayerPrefs.SetInt("arena" + 0, 1); arenaUnlocked[0] = 1; 
					GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10); } } }
	public void UpdateEnergy(){
        // The larger of final stats 2 and 3 is used: at level 10 with stats 12 and 20, maxenergy =
        // 5 + 10 + 20 = 35.
        int b = GetFinalStat(2);
		if(b < GetFinalStat(3)){ b = GetFinalStat(3); }
		maxenergy = 5 + playerLevel + b;
		if(maxenergy > 100){ maxenergy = 100;
		}
		// energy ends up clamped to 0..maxenergy, and maxenergy itself to at most 100.
		if(energy > 100){ energy = 100;
		}
		if(energy < 0){ energy = 0;
		}
		if(energy > maxenergy){ energy = maxenergy;
		}
		barEnergy.transform.localScale = new Vector3(energy * 0.01f, barEnergy.transform.localScale.y, barHP.transform.localScale.z);
		barEnergyback.transform.localScale = new Vector3((maxenergy * 0.01f) + 0.015f, barEnergyback.transform.localScale.y, barHPback.transform.localScale.z);
		txtEnergy[0].text = string.Empty + energy + "/" + maxenergy; txtEnergy[1].text = txtEnergy[0].text; }
	public void UpdateMana(){
        // Mana uses the larger of final stats 4 and 5; the cap is 100, or 125 with augment 4.
        int b = GetFinalStat(4);
		if(b < GetFinalStat(5)){ b = GetFinalStat(5); }
		maxmana = 3 + playerLevel + b;
		if(maxmana > 100){ if(Menuu.curAugment == 4){ if(maxmana > 125){ maxmana = 125; }
			} else { maxmana = 100; } }
		if(mana > 100){ if(Menuu.curAugment == 4){ if(mana > 125){ mana = 125; }} else{ mana = 100; }
		} else if(mana < 0){ mana = 0; }
		if(mana > maxmana){ mana = maxmana; }
		// Augment 7 zeroes both mana and maxmana after all clamping, so the mana bar is empty.
		if(Menuu.curAugment == 7){ mana = 0; maxmana = 0; }
		barMana.transform.localScale = new Vector3(mana * 0.01f, barMana.transform.localScale.y, barHP.transform.localScale.z);
		barManaback.transform.localScale = new Vector3((maxmana * 0.01f) + 0.015f, barManaback.transform.localScale.y, barHPback.transform.localScale.z);
		txtMana[0].text = string.Empty + mana + "/" + maxmana; txtMana[1].text = txtMana[0].text;
    }
    void Quit(){  onPurpose = true; StartCoroutine(Quit2()); }
	/// <summary>
	/// A culling mask of 0 makes the main camera render nothing, and three end-of-frame waits pass
	/// before Quit3 saves and disconnects.
	/// </summary>
	IEnumerator Quit2(){ Camera.main.cullingMask = 0; yield return new WaitForEndOfFrame(); yield return new WaitForEndOfFrame(); yield return new WaitForEndOfFrame(); Quit3(); }
	void Quit3(){ print("Quit3()");
		// The volume levels are stored as integers, so fractional values are truncated.
		PreviewLabs.PlayerPrefs.SetInt("musicLevel", (int)Menuu.musicLevel);
		PreviewLabs.PlayerPrefs.SetInt("soundLevel", (int)Menuu.soundLevel); Time.timeScale = 1;
		// A dead character is saved and then erased; otherwise the gear stats are zeroed before
		// saving, and inside an instance hp and mana are stored as well.
		if(dead){ SaveGame(1); EraseCharacter(Menuu.curChar); } else { //so the gear doesn't carry beyond the current game
		for(int i = 0; i < 6; i ++){ GEARSTAT[i] = 0; }
			if(inInstance == false){ SaveGame(1); } else { SaveGame(1);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "hp", hp);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "mana", mana); } } 
		// The networked player object is destroyed before disconnecting, and only if it still
		// exists.
		if(MenuScript.player){ Network.Destroy(MenuScript.player); }
		pausing = false; Network.Disconnect(); }
	/// <summary>
	/// The flushing flag is set around the flush and cleared again before returning.
	/// </summary>
	public void Flush(){ if(flushing == false){ print("FLUSHING");
			flushing = true; PreviewLabs.PlayerPrefs.Flush();
			flushing = false; } }
	void WipeInventory(){ print("WipeInventory()");
		// Each of the 45 slots becomes an empty item with id 0, and its saved id key is zeroed to
		// match.
		for(int i = 0; i < 45; i ++){ inventory[i] = new Item(0, 0, 0, 0, 0, new int[3], new int[3]);
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + string.Empty + i + "id", 0); }
		PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "starting", 0); startingGear = 0; } 
	void Options(){}
	// No frame follows this message, so the save runs at once instead of after Quit2's waits.
	void OnApplicationQuit(){ savingGameMenu.SetActive(true); onPurpose = true; Quit3(); }
	/// <summary>
	/// Energy is filled to its computed maximum before UpdateEnergy clamps and redraws it, so a new
	/// session starts with full energy.
	/// </summary>
	void OnServerInitialized(){ dead = false;
		inventoryBar.SetActive(true);
		int b = GetFinalStat(2);
		if(b < GetFinalStat(3)){ b = GetFinalStat(3); }
		maxenergy = 5 + playerLevel + b; energy = maxenergy; UpdateEnergy(); RefreshMODS();
	}
	/// <summary>
	/// Same setup for a joining client, which also hides txtBuild.
	/// </summary>
	void OnConnectedToServer(){ dead = false; inventoryBar.SetActive(true);
		txtBuild.SetActive(false); int b = GetFinalStat(2);
		if(b < GetFinalStat(3)){ b = GetFinalStat(3); }
		maxenergy = 5 + playerLevel + b; energy = maxenergy; UpdateEnergy(); RefreshMODS();
	}
	/// <summary>
	/// Time is frozen only outside multiplayer, while unpausing always resets timeScale to 1; the
	/// quit label shows "QUIT WITHOUT SAVING" inside an instance.
	/// </summary>
	void PauseMenu(){ if(!pausing){ if(!MenuScript.selectedMultiplayer){ Time.timeScale = 0; }
			pausing = true; if(inInstance){ txtQuit[0].text = "QUIT WITHOUT SAVING";
				txtQuit[1].text = txtQuit[0].text;
			} else {
				txtQuit[0].text = "SAVE AND QUIT";
				txtQuit[1].text = txtQuit[0].text;
			} menuPause.SetActive(true); } else { Time.timeScale = 1; pausing = false; menuPause.SetActive(false);
		}
	}
	/// <summary>
	/// Ends the 5-second window in which a second lethal hit cannot be spared.
	/// </summary>
	IEnumerator CantDying(){ yield return new WaitForSeconds(5); cantdying = false; }
	/// <summary>
	/// Each hit stores the character's "nodmg" flag as 1 when the player level is below 100.
	/// </summary>
	IEnumerator Nodmg(){ int curLevel = GetPlayerLevel(); print("PLAYER LVEL " + curLevel);
		if(curLevel < 100){
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "nodmg", 1); }
		yield return null; 
	}
   public void TD(int dmg){ if(!dead){ StartCoroutine(Nodmg()); GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/ow"), Menuu.soundLevel / 10);
		// A hit that would be lethal is survived once per 5 s, only when hp is above 1: hp 10
		// taking 15 becomes 1, and another 15 soon after kills, since hp 1 is never spared.
		bool spared = false; if(hp > 1 && hp - dmg <= 0 && cantdying == false){ cantdying = true; spared = true; StartCoroutine(CantDying()); } else { spared = false; }
			hp -= dmg; moloching = false;
			// Damage taken is added to characterStat[7] in full, overkill included.
			Menuu.characterStat[7] += dmg;  if(hp <= 0){ if(spared){ hp = 1;
				// With uniform 20, Random.Range(0, 5) gives 0 to 4, so a spared hit restores full
				// hp one time in five.
				if(Menuu.curUniform == 20 && Random.Range(0, 5) == 0){ GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/phe"), Menuu.soundLevel / 10); hp = maxhp; }
			} else {
				dead = true; hp = 0; Die(); } } UpdateHP(); } }
	/// <summary>
	/// The death record is removed directly on the server or by an RPC to it, then the revive
	/// animation and an appearance update with mode 0 are sent.
	/// </summary>
	public void Revive(){ hp = 1; dead = false; if(Network.isServer){ RemoveDeath();
		} else { GetComponent<NetworkView>().RPC("RemoveDeath", RPCMode.Server); } UpdateHP(); MenuScript.player.GetComponent<NetworkView>().RPC("AnimE", RPCMode.All, 0);
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead); }
	void UnlockSomething(int id){ if(id == 1){} }
	void RefreshChests(){
		// Each of the six chest objects is shown only while its loot at that chest's current depth
		// index is positive.
		for(int i = 0; i < 6; i ++){ if(CHESTLOOT[i,depth[i]] > 0){ lootChestObj[i].SetActive(true); } else { lootChestObj[i].SetActive(false); }}}
	/// <summary>
	/// One chance in five adds a chest with code 9999.
	/// </summary>
	void AddBonusChest(){ if(Random.Range(0,5) == 0){ AddChest(9999); }}
}
