using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour {

	// Set by the first start of each regen coroutine, so a second start (Retry) does not double
	// the regeneration.
	bool replenishingHP;
	bool replenishingMana;
	bool replenishingEnergy;


	/// <summary>
	/// Level for playerExp on the same curve as Menuu.GetPlayerLevel and GetPercentNextLevel. Uses
	/// locals, so levelCap and pastCap are left alone.
	/// </summary>
	int GetPlayerLevel(){
		int lvl = 1;
		int cap = 10;
		int add = 0;
		while(playerExp >= cap){
			lvl++;
			add += lvl * 3;
			cap += 20 + add;
		}
		return lvl;
	}

	IEnumerator RefreshExpBar(){
		// GetPercentNextLevel also sets levelCap, which the label shows.
		float p = GetPercentNextLevel(playerExp);
		barExp.transform.localScale = new Vector3(p, barExp.transform.localScale.y, barExp.transform.localScale.z);
		txtEXP[0].text = string.Empty + playerExp + "/" + levelCap;
		txtEXP[1].text = txtEXP[0].text;
		yield return null;
	}

	void SelectArenaBoss(int boss){
		if(arenaUnlocked[boss] == 0 || arenaSummoned){
			return;
		}
		arenaSummoned = true;
		menuBook.SetActive(false);
	}

	/// <summary>
	/// Resets the session statics to their declared values. startingGear, planetRelics, retrying,
	/// nextBiome and what LoadGame reads are left alone.
	/// </summary>
	void ResetStatics(){
		wormBossCounter = 0;
		hivemindCounter = 0;
		bullyCounter = 0;
		scarabCounter = 0;
		sliverCount = 0;
		cadetValue = 0;
		curBonusPortal = 0;
		challengeLevel = 0;
		curPlanet = 0;
		curPlanetTrue = 0;
		spawnedRelic = false;
		arenaing = false;
		arenaSummoned = false;
		inventoryFull = false;
		poison = 0;
		frost = 0;
		burn = 0;
		SpawnerScript.perceval = 0;
		SpawnerScript.wallace = 0;
		SpawnerScript.gromwell = 0;
		SpawnerScript.ringabolt = 0;
		SpawnerScript.winston = 0;
		SpawnerScript.seizer = 0;
		SpawnerScript.bolgon = 0;
	}

	/// <summary>
	/// Type 1 delivers numberOf of item thingID, type 2 defeats numberOf of enemy thingID at
	/// challengeLevel or higher. The reward is rewardQ Credits (id 52).
	/// </summary>
	Quest GenerateQuest(){
		Quest q = new Quest(0,0,0,0,0,0,0,0);
		q.type = Random.Range(1, 3);
		// Awake runs InitializeQuests before InitializeInventory, and GetRandomTier reads
		// inventory[36], which is still null then.
		q.tier = inventory[36] != null ? GetRandomTier() : 0;
		q.challengeLevel = challengeLevel;
		q.numberOf = 10;
		if(q.type == 1){
			q.thingID = Random.Range(0, 4) * 10 + Random.Range(1, 6);
		}else{
			q.thingID = Random.Range(1, 38);
			// Bosses, the ids RefreshQuests names without a plural "s", are defeated once.
			if(q.thingID == 6 || q.thingID == 11 || q.thingID == 16 || q.thingID == 19 || q.thingID == 24 || q.thingID == 28 || q.thingID == 37){
				q.numberOf = 1;
			}
		}
		q.rewardID = 52;
		q.rewardQ = 100;
		return q;
	}

	void RefreshQuestSlot(int slot){
		inventoryQuestIcon[slot].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + inventoryQuest[slot].id);
		AnimIcon aIcon = (AnimIcon)invQuestIconBack[slot].GetComponent("AnimIcon");
		if(inventoryQuest[slot].id < 300 || inventoryQuest[slot].id >= 2000){
			invQuestIconBack[slot].SetActive(false);
			aIcon.anim = 0;
		}else{
			invQuestIconBack[slot].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + inventoryQuest[slot].tier);
			if(inventoryQuest[slot].tier == 3){
				aIcon.anim = 1;
			}else{
				aIcon.anim = 0;
			}
			invQuestIconBack[slot].SetActive(true);
		}
		if(inventoryQuest[slot].q > 1){
			txtQQuest[slot].text = string.Empty + inventoryQuest[slot].q;
		}else{
			txtQQuest[slot].text = string.Empty;
		}
	}

	void MenuStory(){
		menuStory.SetActive(true);
	}

	/// <summary>
	/// bChoice0-2 give choice 1-3 and move Atlas's quest from stage 8 to 9.
	/// </summary>
	void SelectChoice(int a){
		if(Menuu.curAllegiance == 0 && allegianceQuest == 8){
			choice = a + 1;
			allegianceQuest = 9;
			LevelUpAllegiance();
			menuStory.SetActive(false);
		}
	}

	[RPC]
	void EPICTEXT(int a){
		StartCoroutine(EnterTalking2());
		Talk(99, a, 0);
	}

	void RandomEvent(){
	}

	void InitializePlanets(){
		for(int i = 0; i < 26; i++){
			portalUses[i] = PreviewLabs.PlayerPrefs.GetInt("portalUses" + i);
			planetRelics[i] = PreviewLabs.PlayerPrefs.GetInt("planetRelics" + i);
			// -1 means infinite uses.
			if(portalUses[i] > 0 || portalUses[i] == -1){
				planetGuard[i].SendMessage("PlanetYes", SendMessageOptions.DontRequireReceiver);
			}else{
				planetGuard[i].SendMessage("PlanetNo", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Uses one portal charge of curPlanet (none when infinite) and points the ship portal at that
	/// biome.
	/// </summary>
	void PlanetTele(){
		if(portalUses[curPlanet] > 0 || portalUses[curPlanet] == -1){
			if(portalUses[curPlanet] > 0){
				portalUses[curPlanet]--;
				PreviewLabs.PlayerPrefs.SetInt("portalUses" + curPlanet, portalUses[curPlanet]);
			}
			if(portalUses[curPlanet] == -1){
				txtPortalUses[0].text = "Portal Uses: Infinite";
			}else{
				txtPortalUses[0].text = "Portal Uses: " + portalUses[curPlanet];
			}
			txtPortalUses[1].text = txtPortalUses[0].text;
			curPlanetTrue = curPlanet;
			if(Network.isServer){
				ChangePortal(curPlanet, challengeLevel);
			}else{
				GetComponent<NetworkView>().RPC("ChangePortal", RPCMode.Server, curPlanet, challengeLevel);
			}
			menuPlanets.SetActive(false);
		}
	}

	string GetPlanetName(int planet){
		if(planet == 8){
			return "Mech City";
		}else if(planet == 11){
			return "Old Earth";
		}else if(planet == 12){
			return "Forbidden Arena";
		}
		return "Planet " + planet;
	}

	int GetPlanetHostile(int planet){
		return planet;
	}

	/// <summary>
	/// Runs after the inventory is loaded: exp and level, GEARSTAT from the equipped slots, the
	/// maxima, then the saved hp (maxhp when 0) and mana.
	/// </summary>
	void InitializeStats(){
		playerExp = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "exp");
		playerLevel = GetPlayerLevel();
		for(int i = 0; i < 6; i++){
			GEARSTAT[i] = 0;
		}
		// Same sums as PlaceItem adds and SelectItem takes off for slots 36 to 44.
		for(int slot = 36; slot < 45; slot++){
			int[] baseStats = GetGearBaseStats(inventory[slot].id);
			int lvl = GetItemLevel(inventory[slot].exp);
			for(int i = 0; i < 6; i++){
				if(baseStats[i] > 0){
					GEARSTAT[i] += (inventory[slot].tier * 3) + (baseStats[i] * lvl);
				}
				for(int v = 0; v < 3; v++){
					if((inventory[slot].aspect[v] - 200) == i + 1){
						GEARSTAT[i] += inventory[slot].aspectLvl[v];
					}
				}
			}
		}
		RefreshMODS();
		UpdateHP();
		UpdateEnergy();
		UpdateMana();
		hp = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "hp");
		if(hp == 0){
			hp = maxhp;
		}
		mana = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "mana");
		UpdateHP();
		UpdateMana();
		RefreshStats();
	}

	/// <summary>
	/// Resets the per-run state that Retry would otherwise keep. holdingItem is set by the caller.
	/// </summary>
	void InitializeVariables(){
		for(int a = 0; a < 6; a++){
			chestHit[a] = 0;
			depth[a] = 0;
			for(int b = 0; b < 10; b++){
				CHESTLOOT[a, b] = 0;
			}
			skillInUse[a] = false;
			activated[a] = false;
		}
		curChest = 0;
		RefreshChests();
		score = 0;
		selectingChest = false;
		crafting = false;
		canCraft = false;
		craftValue = 0;
		curStoragePage = 0;
		if(emblemForging){
			EmblemForging();
		}
		if(trashing){
			Trasher();
		}
		if(prisming){
			Prismer();
		}
		emblemAgain = false;
		trashAgain = false;
		prismAgain = false;
		usingItem = false;
		skilling = false;
	}

	IEnumerator ReplenishHP(){
		if(!replenishingHP){
			replenishingHP = true;
			while(true){
				yield return new WaitForSeconds(1f);
				if(!dead && hp < maxhp){
					hp += 1 + MODS[13];
					if(hp > maxhp){
						hp = maxhp;
					}
					UpdateHP();
				}
			}
		}
	}

	IEnumerator ReplenishMana(){
		if(!replenishingMana){
			replenishingMana = true;
			while(true){
				yield return new WaitForSeconds(1f);
				if(!dead && mana < maxmana){
					mana += 1 + MODS[14];
					if(mana > maxmana){
						mana = maxmana;
					}
					UpdateMana();
				}
			}
		}
	}

	IEnumerator ReplenishEnergy(){
		if(!replenishingEnergy){
			replenishingEnergy = true;
			while(true){
				yield return new WaitForSeconds(1f);
				if(!dead && energy < maxenergy){
					energy += 1 + MODS[15];
					if(energy > maxenergy){
						energy = maxenergy;
					}
					UpdateEnergy();
				}
			}
		}
	}

	void StartingGear(){
	}

	void RefreshAudio(){
		txtMusic[0].text = string.Empty + Menuu.musicLevel;
		txtMusic[1].text = txtMusic[0].text;
		txtSound[0].text = string.Empty + Menuu.soundLevel;
		txtSound[1].text = txtSound[0].text;
	}

	/// <summary>
	/// 0 lowers the sound level and anything else raises it, wrapping within 0-10. Both levels are
	/// written to prefs, as in Menuu.
	/// </summary>
	void ChangeSound(int a){
		if(a == 0){
			if(Menuu.soundLevel > 0){
				Menuu.soundLevel--;
			}else{
				Menuu.soundLevel = 10;
			}
		}else{
			if(Menuu.soundLevel < 10){
				Menuu.soundLevel++;
			}else{
				Menuu.soundLevel = 0;
			}
		}
		PreviewLabs.PlayerPrefs.SetInt("musicLevel", (int)Menuu.musicLevel);
		PreviewLabs.PlayerPrefs.SetInt("soundLevel", (int)Menuu.soundLevel);
		RefreshAudio();
	}
}
