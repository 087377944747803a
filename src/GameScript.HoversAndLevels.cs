/*
 * Fills one shared tooltip panel (hoverItem with its name, level, aspect, stat and description
 * fields) for whatever the cursor is over, and runs experience gain and level-ups. Each Hover
 * method clears the fields it does not use, then sets a material and position before activating
 * the panel, so a later call fully replaces the earlier tooltip. The item hovers read an Item from
 * one of four collections and split by id range into plain items and gear, where gear shows a
 * level, a tier colour, aspects and six stat lines. HoverStat and HoverCombatChip share
 * curhoveringstat so the hover sound plays only when the slot changes. AddExp raises playerLevel
 * one step at a time and calls LevelUp for each step, which sends a network RPC and then applies
 * stat gains or, past level 100, drops an item.
 */
using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Tooltip for a quest-inventory slot. Ids below 300 or from 1000 up get the plain layout with
	/// a description, ids 300 to 999 get the gear layout, and id 0 hides the panel.
	/// </summary>
	void HoverItemQuest(int slot)
	{
		Item item = inventoryQuest[slot];
		
		int itemId = inventoryQuest[slot].id;
		// The twin labels are filled by copying index 0 into index 1, the same step used for the
		// chip labels and the chip menu title.
		txtHoverStat[0].text = string.Empty;
		
		txtHoverStat[1].text = txtHoverStat[0].text;
		txtHoverStatInfo.text = string.Empty;
		// Places the panel by cursor height. When the cursor's world y is more than 4.5 below the
		// player, the panel goes to local y 0, otherwise to y -4. With the player at y 10, a
		// cursor at world y 5 is below 5.5 and gets y 0.
		if(Camera.main.ScreenToWorldPoint(Input.mousePosition).y < MenuScript.player.transform.position.y - 4.5f)
		{
			hoverItem.transform.localPosition = new Vector3(5f, 0f, -4.55f);
		}
		else
		{
			hoverItem.transform.localPosition = new Vector3(5f, -4f, -4.55f);
		}
		
		hoverDroid.SetActive(false);
		// An empty slot (id 0) only hides the panel, so the other fields keep what they were last
		// set to.
		if(itemId != 0)
		{
			itemName.text = GetItemName(itemId);
			// Only ids 300 to 999 reach the gear branch. The rest show a name and description with
			// no level, aspects or stats.
			if(itemId < 300 || itemId >= 1000)
			{
				itemexpbar.SetActive(false);
				itemName.color = Color.white;
				hoverItem.GetComponent<Renderer>().material = hoverItemMat1;
				itemLevel.text = string.Empty;
				itemAspect[0].text = string.Empty;
				itemAspect[1].text = string.Empty;
				itemAspect[2].text = string.Empty;
				txtStats.SetActive(false);
				aspectObj[0].SetActive(false);
				aspectObj[1].SetActive(false);
				aspectObj[2].SetActive(false);
				itemDesc.text = GetItemDesc(itemId);
			}
			else
			{
				itemexpbar.SetActive(true);
				// Tier picks the name colour: 0 white, 1 cyan, 2 magenta, 3 yellow. Any other tier
				// leaves the colour the label already had.
				if(item.tier == 0)
				{
					itemName.color = Color.white;
				}
				else if(item.tier == 1)
				{
					itemName.color = Color.cyan;
				}
				else if(item.tier == 2)
				{
					itemName.color = Color.magenta;
				}
				else if(item.tier == 3)
				{
					itemName.color = Color.yellow;
				}
				hoverItem.GetComponent<Renderer>().material = hoverItemMat2;
				itemDesc.text = string.Empty;
				// GetItemLevelAndBar returns the level in element 0 and the bar width in element
				// 1. The level is truncated to an int for both the label and the stat formula.
				float[] levelcalc = GetItemLevelAndBar(inventoryQuest[slot].exp);
				int level = (int)levelcalc[0];

				// Only the bar's width follows exp. Its height stays fixed at 0.015.
				itemexpbar.transform.localScale = new Vector3(levelcalc[1], 0.015f, 1f);

				// Levels below 10 print as "Lv." plus the number, and 10 or more prints "MAX".
				if(level < 10)
				{
					itemLevel.text = "Lv." + level;
				}
				else
				{
					itemLevel.text = "MAX";
				}
				
				for(int i = 0; i < 3; i++)
				{
					// A slot with aspect level 0 shows "(EMPTY)". Otherwise the aspect id minus
					// 200 is looked up with GetGearAspect and the level is appended, so aspect 203
					// at level 2 is looked up as 3 and followed by " 2".
					if(inventoryQuest[slot].aspectLvl[i] > 0)
					{
						itemAspect[i].text = GetGearAspect(inventoryQuest[slot].aspect[i] - 200) + " " + inventoryQuest[slot].aspectLvl[i];
					}
					else
					{
						itemAspect[i].text = "(EMPTY)";
					}
					aspectObj[i].SetActive(true);
				}
				// Stat lines are indexes 0 to 5. A stat with base 0 can still show a value if an
				// aspect targets it, and a total of 0 or less leaves the line blank.
				int[] baseStats = GetGearBaseStats(itemId);
				for(int i = 0; i < 6; i++)
				{
					int statBonus = 0;
					if(baseStats[i] > 0)
					{
						// Level and tier, plus the aspect bonus below. Base 2 at level 4 and tier 1
						// gives +11.
						statBonus = (baseStats[i] * level + item.tier * 3);
					}
					for(int j = 0; j < 3; j++)
					{
						// Aspect ids map to stats by subtracting 200 and then 1, so 201 feeds stat
						// 0 and 206 feeds stat 5. Each matching slot adds its own level, so two
						// slots with the same aspect both count.
						if(item.aspect[j] - 200 == i + 1)
						{
							statBonus += item.aspectLvl[j];
						}
					}
					if(statBonus > 0)
					{
						itemStat[i].text = "+" + statBonus;
					}
					else
					{
						itemStat[i].text = string.Empty;
					}
				}
				txtStats.SetActive(true);
			}
			
			hoverItem.SetActive(true);
			
		}
		else
		{
			hoverItem.SetActive(false);
		}
	}
	/// <summary>
	/// Tooltip for a storage slot. Unlike the quest and gather hovers, ids 1000 to 1199 get a
	/// separate layout here.
	/// </summary>
	void HoverItemStorage(int slot)
	{
		// Storage is paged 30 slots at a time, so the visible slot plus curStoragePage * 30 is the
		// real index. Page 2, slot 5 reads storage[65].
		int storageIndex = slot + curStoragePage * 30;
		Item item = storage[storageIndex];
		
		int itemId = storage[storageIndex].id;
		txtHoverStat[0].text = string.Empty;
		txtHoverStat[1].text = txtHoverStat[0].text;
		txtHoverStatInfo.text = string.Empty;
		if(Camera.main.ScreenToWorldPoint(Input.mousePosition).y < MenuScript.player.transform.position.y - 4.5f)
		{
			hoverItem.transform.localPosition = new Vector3(5f, 0f, -4.55f);
		}
		else
		{
			hoverItem.transform.localPosition = new Vector3(5f, -4f, -4.55f);
		}
		
		hoverDroid.SetActive(false);
		if(itemId != 0)
		{
			itemName.text = GetItemName(itemId);
			// Below 300 or from 1200 up is the plain layout with a description only.
			if(itemId < 300 || itemId >= 1200)
			{
				itemexpbar.SetActive(false);
				itemName.color = Color.white;
				hoverItem.GetComponent<Renderer>().material = hoverItemMat1;
				itemLevel.text = string.Empty;
				itemAspect[0].text = string.Empty;
				itemAspect[1].text = string.Empty;
				itemAspect[2].text = string.Empty;
				txtStats.SetActive(false);
				aspectObj[0].SetActive(false);
				aspectObj[1].SetActive(false);
				aspectObj[2].SetActive(false);
				itemDesc.text = GetItemDesc(itemId);
			}
			else if(itemId >= 1000 && itemId < 1200)
			{
				// Ids 1000 to 1199 show a level and exp bar under a white name with the plain
				// material, but no aspects or stats, and keep their description.
				itemexpbar.SetActive(true);
				itemName.color = Color.white;
				hoverItem.GetComponent<Renderer>().material = hoverItemMat1;

				float[] levelcalc = GetItemLevelAndBar(storage[storageIndex].exp);
				int level = (int)levelcalc[0];

				itemexpbar.transform.localScale = new Vector3(levelcalc[1], 0.015f, 1f);

				if(level < 10)
				{
					itemLevel.text = "Lv." + level;
				}
				else
				{
					itemLevel.text = "MAX";
				}
				
				itemAspect[0].text = string.Empty;
				itemAspect[1].text = string.Empty;
				itemAspect[2].text = string.Empty;
				txtStats.SetActive(false);
				aspectObj[0].SetActive(false);
				aspectObj[1].SetActive(false);
				aspectObj[2].SetActive(false);
				itemDesc.text = GetItemDesc(itemId);
			}
			else
			{
				itemexpbar.SetActive(true);
				if(item.tier == 0)
				{
					itemName.color = Color.white;
				}
				else if(item.tier == 1)
				{
					itemName.color = Color.cyan;
				}
				else if(item.tier == 2)
				{
					itemName.color = Color.magenta;
				}
				else if(item.tier == 3)
				{
					itemName.color = Color.yellow;
				}
				hoverItem.GetComponent<Renderer>().material = hoverItemMat2;
				itemDesc.text = string.Empty;
				float[] levelcalc = GetItemLevelAndBar(storage[storageIndex].exp);
				int level = (int)levelcalc[0];

				itemexpbar.transform.localScale = new Vector3(levelcalc[1], 0.015f, 1f);

				if(level < 10)
				{
					itemLevel.text = "Lv." + level;
				}
				else
				{
					itemLevel.text = "MAX";
				}
				
				for(int i = 0; i < 3; i++)
				{
					if(storage[storageIndex].aspectLvl[i] > 0)
					{
						itemAspect[i].text = GetGearAspect(storage[storageIndex].aspect[i] - 200) + " " + storage[storageIndex].aspectLvl[i];
					}
					else
					{
						itemAspect[i].text = "(EMPTY)";
					}
					aspectObj[i].SetActive(true);
				}
				int[] baseStats = GetGearBaseStats(itemId);
				for(int i = 0; i < 6; i++)
				{
					int statBonus = 0;
					// The aspect sum is gathered first and added after the base formula, which
					// gives the same total as adding it afterwards as the quest hover does.
					int aspectBonus = 0;
					for(int j = 0; j < 3; j++)
					{
						if(storage[storageIndex].aspect[j] - 200 == i + 1)
						{
							aspectBonus += storage[storageIndex].aspectLvl[j];
						}
					}

					if(baseStats[i] > 0)
					{
						statBonus = (baseStats[i] * level + item.tier * 3);
					}
					statBonus += aspectBonus;
					if(statBonus > 0)
					{
						itemStat[i].text = "+" + statBonus;
					}
					else
					{
						itemStat[i].text = string.Empty;
					}
				}
				txtStats.SetActive(true);
			}
			
			hoverItem.SetActive(true);
			
		}
		else
		{
			hoverItem.SetActive(false);
		}
	}
	void RefreshCombatBar()
	{
		for(int i = 0; i < 6; i++)
		{
			combatChipObj[i].GetComponent<Renderer>().material = (Material)Resources.Load("cc/cc" + combatChips[i]);
		}
	}
	void RefreshCombatChipMenu()
	{
		StartCoroutine(RefreshCombatChipMenu2());
	}
	/// <summary>
	/// All the work runs before the single yield, and StartCoroutine runs a coroutine up to its
	/// first yield at once. So the menu is filled during the RefreshCombatChipMenu call. This
	/// covers 38 chip objects, while RefreshCombatBar covers six.
	/// </summary>
	IEnumerator RefreshCombatChipMenu2()
	{	
		txtChipTitle[0].text = Menuu.curName + "'s Combat Chips";
		txtChipTitle[1].text = txtChipTitle[0].text;
		
		for(int i = 0; i < 38; i++)
		{
			combatChipObj[i].GetComponent<Renderer>().material = (Material)Resources.Load("cc/cc" + combatChips[i]);
		}
		
		yield return null;
	}
	public void CombatChipMenu()
	{
		// A held item is dropped before the chip menu opens.
		if(holdingItem.id != 0)
		{
			DropItem();
		}
		
		RefreshCombatChipMenu();
		
		menuCombat.SetActive(true);
		skillBar.SetActive(true);
		inventoryOpen = true;
		
		// soundLevel divided by 10 is the volume scale passed to PlayOneShot, the same in every
		// sound call in this file.
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel / 10f);
		
		inventoryMain.SetActive(false);
	}
	/// <summary>
	/// Maps the droid level being bought to its price: 1 costs 100, 2 costs 500, 3 costs 1000, 4
	/// costs 5000 and 5 costs 9999. Any other level returns 0.
	/// </summary>
	int GetDroidCost(int lvl)
	{
		int cost = 0;
		
		if(lvl == 1)
		{
			cost = 100;
		}
		else if(lvl == 2)
		{
			cost = 500;
		}
		else if(lvl == 3)
		{
			cost = 1000;
		}
		else if(lvl == 4)
		{
			cost = 5000;
		}
		else if(lvl == 5)
		{
			cost = 9999;
		}
		
		return cost;
	}
	void HoverDroid(int slot)
	{
		hoverItem.transform.localPosition = new Vector3(5f, -4f, -4.55f);
		hoverItem.GetComponent<Renderer>().material = hoverDroidMaterial;
		
		// shipDroid[slot] is the current level, and the tooltip quotes the next one. A droid at 2
		// shows "Upgrade Lv.3" costing 1000. A droid at 5 or above shows "MAX LEVEL" with an empty
		// cost.
		int nextLvl = shipDroid[slot] + 1;
		if(shipDroid[slot] < 5)
		{
			txtHoverStat[0].text = "Upgrade Lv." + nextLvl;
			txtCost.text = string.Empty + GetDroidCost(nextLvl);
		}
		else
		{
			txtHoverStat[0].text = "MAX LEVEL";
			txtCost.text = string.Empty;
		}
		txtHoverStat[1].text = txtHoverStat[0].text;
		hoverDroid.SetActive(true);
		txtHoverStatInfo.text = string.Empty;
		itemName.text = string.Empty;
		itemLevel.text = string.Empty;
		for(int i = 0; i < 3; i++)
		{
			itemAspect[i].text = string.Empty;
		}
		txtStats.SetActive(false);
		for(int i = 0; i < 3; i++)
		{
			aspectObj[i].SetActive(false);
		}
		itemDesc.text = string.Empty;
		
		hoverItem.SetActive(true);
	}
	/// <summary>
	/// Fills the chip name, description and cost labels from the chip id stored in the given slot.
	/// </summary>
	void HoverCombatChip(int slot)
	{
		txtChipName[0].text = GetChipName(combatChips[slot]);
		txtChipName[1].text = txtChipName[0].text;
		txtChipDesc[0].text = GetChipDesc(combatChips[slot]);
		txtChipDesc[1].text = txtChipDesc[0].text;
		
		int cost = GetChipCost(combatChips[slot]);
		// A cost of -1 counts as "Passive" only when the chip has a name. A nameless -1, a cost of
		// 0 or any negative cost leaves the cost line empty. The hover sound plays only when slot
		// differs from curhoveringstat, which HoverStat also writes, so moving between a stat and
		// a chip with the same index stays silent.
		if(cost == -1 && txtChipName[0].text != string.Empty)
		{
			if(slot != curhoveringstat)
			{
				curhoveringstat = slot;
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/hover"), Menuu.soundLevel / 10f);
			}
			txtChipCost[0].text = "Passive";
		}
		else if(cost > 0)
		{
			if(slot != curhoveringstat)
			{
				curhoveringstat = slot;
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/hover"), Menuu.soundLevel / 10f);
			}
			txtChipCost[0].text = cost + " Mana";
		}
		else
		{
			txtChipCost[0].text = string.Empty;
		}
		txtChipCost[1].text = txtChipCost[0].text;
	}
	/// <summary>
	/// Stat tooltip. Text comes from GetStatInfo and GetStatEffect for the slot, the item fields
	/// are cleared and the exp bar is hidden.
	/// </summary>
	void HoverStat(int slot)
	{
		if(slot != curhoveringstat)
		{
			curhoveringstat = slot;
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/hover"), Menuu.soundLevel / 10f);
		}
		
		itemexpbar.SetActive(false);
		
		hoverItem.transform.localPosition = new Vector3(5f, -4f, -4.55f);
		hoverItem.GetComponent<Renderer>().material = hoverStat2Material;
		
		txtHoverStat[0].text = string.Empty + GetStatInfo(slot);
		txtHoverStat[1].text = txtHoverStat[0].text;
		txtHoverStatInfo.text =  string.Empty + GetStatEffect(slot);
		hoverDroid.SetActive(false);
		itemName.text = string.Empty;
		itemLevel.text = string.Empty;
		itemAspect[0].text = string.Empty;
		itemAspect[1].text = string.Empty;
		itemAspect[2].text = string.Empty;
		txtStats.SetActive(false);
		aspectObj[0].SetActive(false);
		aspectObj[1].SetActive(false);
		aspectObj[2].SetActive(false);
		itemDesc.text = string.Empty;
		
		hoverItem.SetActive(true);
	}

	void HoverPlanet(int slot)
	{
		// Same tooltip as HoverDifficulty, with the planet's name, hostility and portal uses.
		HoverDifficulty();
		itemName.text = GetPlanetName(slot);
		itemLevel.text = "Hostile Lv." + GetPlanetHostile(slot);
		// A portalUses value of -1 stands for unlimited uses and prints "Infinite". Any other
		// value prints as stored.
		if(portalUses[slot] == -1)
		{
			itemDesc.text = "Portal Uses: Infinite";
		}
		else
		{
			itemDesc.text = "Portal Uses: " + portalUses[slot];
		}
	}
	/// <summary>
	/// Same id split as HoverItemQuest but reads gatherStorage, so ids from 1000 up take the plain
	/// branch here too.
	/// </summary>
	void HoverItemGather(int slot)
	{
		Item item = gatherStorage[slot];
		
		int itemId = gatherStorage[slot].id;
		hoverDroid.SetActive(false);
		txtHoverStat[0].text = string.Empty;
		txtHoverStat[1].text = txtHoverStat[0].text;
		txtHoverStatInfo.text = string.Empty;
		if(Camera.main.ScreenToWorldPoint(Input.mousePosition).y < MenuScript.player.transform.position.y - 4.5f)
		{
			hoverItem.transform.localPosition = new Vector3(5f, 0f, -4.55f);
		}
		else
		{
			hoverItem.transform.localPosition = new Vector3(5f, -4f, -4.55f);
		}
		if(itemId != 0)
		{
			itemName.text = GetItemName(itemId);
			if(itemId < 300 || itemId >= 1000)
			{
				itemexpbar.SetActive(false);
				itemName.color = Color.white;
				hoverItem.GetComponent<Renderer>().material = hoverItemMat1;
				itemLevel.text = string.Empty;
				itemAspect[0].text = string.Empty;
				itemAspect[1].text = string.Empty;
				itemAspect[2].text = string.Empty;
				txtStats.SetActive(false);
				aspectObj[0].SetActive(false);
				aspectObj[1].SetActive(false);
				aspectObj[2].SetActive(false);
				itemDesc.text = GetItemDesc(itemId);
			}
			else
			{
				itemexpbar.SetActive(true);
				if(item.tier == 0)
				{
					itemName.color = Color.white;
				}
				else if(item.tier == 1)
				{
					itemName.color = Color.cyan;
				}
				else if(item.tier == 2)
				{
					itemName.color = Color.magenta;
				}
				else if(item.tier == 3)
				{
					itemName.color = Color.yellow;
				}
				hoverItem.GetComponent<Renderer>().material = hoverItemMat2;
				itemDesc.text = string.Empty;
				
				float[] levelcalc = GetItemLevelAndBar(gatherStorage[slot].exp);
				int level = (int)levelcalc[0];

				itemexpbar.transform.localScale = new Vector3(levelcalc[1], 0.015f, 1f);

				if(level < 10)
				{
					itemLevel.text = "Lv." + level;
				}
				else
				{
					itemLevel.text = "MAX";
				}
				
				for(int i = 0; i < 3; i++)
				{
					if(gatherStorage[slot].aspectLvl[i] > 0)
					{
						itemAspect[i].text = GetGearAspect(gatherStorage[slot].aspect[i] - 200) + " " + gatherStorage[slot].aspectLvl[i];
					}
					else
					{
						itemAspect[i].text = "(EMPTY)";
					}
					aspectObj[i].SetActive(true);
				}
				int[] baseStats = GetGearBaseStats(itemId);
				for(int i = 0; i < 6; i++)
				{
					int statBonus = 0;
					if(baseStats[i] > 0)
					{
						statBonus = (baseStats[i] * level + item.tier * 3);
					}
					for(int j = 0; j < 3; j++)
					{
						if(item.aspect[j] - 200 == i + 1)
						{
							statBonus += item.aspectLvl[j];
						}
					}
					if(statBonus > 0)
					{
						itemStat[i].text = "+" + statBonus;
					}
					else
					{
						itemStat[i].text = string.Empty;
					}
				}
				txtStats.SetActive(true);
			}
			
			hoverItem.SetActive(true);
			
		}
		else
		{
			hoverItem.SetActive(false);
		}
	}
	/// <summary>
	/// Walks the level thresholds upward from a first cap of 10. Each next cap is the previous cap
	/// plus 20 plus a running sum of 3 times each new level, giving 10, 36, 71 and so on. The class
	/// fields levelCap and pastCap are overwritten as it goes and hold the current bracket
	/// afterwards.
	/// </summary>
	float GetPercentNextLevel(int exp)
	{
		int level = 1;
		levelCap = 10;
		
		pastCap = 0;
		int add = 0;
		while(exp >= levelCap)
		{
			level++;
			pastCap = levelCap;
			add += level * 3;
			levelCap = pastCap + 20 + add;
		}

		// Divides the exp past the last threshold by the absolute next threshold levelCap, then
		// scales the result by 1.75. For exp 20 the caps go 10 then 36, so (20 - 10) / 36 * 1.75
		// is about 0.49.
		return (float)(exp - pastCap) / levelCap * 1.75f;
	}
	/// <summary>
	/// Fixed tooltip at local y 0 with hoverItemMat3 and a set description. HoverPlanet calls this
	/// first and then overwrites the name, level and description.
	/// </summary>
	void HoverDifficulty()
	{
		hoverDroid.SetActive(false);
		txtHoverStat[0].text = string.Empty;
		txtHoverStat[1].text = txtHoverStat[0].text;
		txtHoverStatInfo.text = string.Empty;

		hoverItem.transform.localPosition = new Vector3(5f, 0f, -4.55f);
		itemName.text = string.Empty;
		itemexpbar.SetActive(false);
		itemName.color = Color.white;
		hoverItem.GetComponent<Renderer>().material = hoverItemMat3;
		itemLevel.text = string.Empty;
		itemAspect[0].text = string.Empty;
		itemAspect[1].text = string.Empty;
		itemAspect[2].text = string.Empty;
		txtStats.SetActive(false);
		aspectObj[0].SetActive(false);
		aspectObj[1].SetActive(false);
		aspectObj[2].SetActive(false);
		itemDesc.text = "Stronger Enemies with\nincreased chances of\nEXP, Credits, and rare\nitems.";
		
		hoverItem.SetActive(true);
		
	}
	/// <summary>
	/// Main-inventory hover. It uses the same id split as HoverItemStorage, where ids 1000 to 1199
	/// show a level but no aspects or stats.
	/// </summary>
	void HoverItem(int slot)
	{
		hoverDroid.SetActive(false);
		Item item = inventory[slot];
		int itemId = inventory[slot].id;
		txtHoverStat[0].text = string.Empty;
		txtHoverStat[1].text = txtHoverStat[0].text;
		txtHoverStatInfo.text = string.Empty;
		if(Camera.main.ScreenToWorldPoint(Input.mousePosition).y < MenuScript.player.transform.position.y - 4.5f)
		{
			hoverItem.transform.localPosition = new Vector3(5f, 0f, -4.55f);
		}
		else
		{
			hoverItem.transform.localPosition = new Vector3(5f, -4f, -4.55f);
		}
		
		if(itemId != 0)
		{
			itemName.text = GetItemName(itemId);
			if(itemId < 300 || itemId >= 1200)
			{
				itemexpbar.SetActive(false);
				itemName.color = Color.white;
				hoverItem.GetComponent<Renderer>().material = hoverItemMat1;
				itemLevel.text = string.Empty;
				itemAspect[0].text = string.Empty;
				itemAspect[1].text = string.Empty;
				itemAspect[2].text = string.Empty;
				txtStats.SetActive(false);
				aspectObj[0].SetActive(false);
				aspectObj[1].SetActive(false);
				aspectObj[2].SetActive(false);
				itemDesc.text = GetItemDesc(itemId);
			}
			else if(itemId >= 1000 && itemId < 1200)
			{
				itemexpbar.SetActive(true);
				itemName.color = Color.white;
				hoverItem.GetComponent<Renderer>().material = hoverItemMat1;

				float[] levelcalc = GetItemLevelAndBar(inventory[slot].exp);
				int level = (int)levelcalc[0];

				itemexpbar.transform.localScale = new Vector3(levelcalc[1], 0.015f, 1f);

				if(level < 10)
				{
					itemLevel.text = "Lv." + level;
				}
				else
				{
					itemLevel.text = "MAX";
				}

				itemAspect[0].text = string.Empty;
				itemAspect[1].text = string.Empty;
				itemAspect[2].text = string.Empty;
				txtStats.SetActive(false);
				aspectObj[0].SetActive(false);
				aspectObj[1].SetActive(false);
				aspectObj[2].SetActive(false);
				itemDesc.text = GetItemDesc(itemId);
			}
			else
			{
				itemexpbar.SetActive(true);
				if(item.tier == 0)
				{
					itemName.color = Color.white;
				}
				else if(item.tier == 1)
				{
					itemName.color = Color.cyan;
				}
				else if(item.tier == 2)
				{
					itemName.color = Color.magenta;
				}
				else if(item.tier == 3)
				{
					itemName.color = Color.yellow;
				}
				hoverItem.GetComponent<Renderer>().material = hoverItemMat2;
				itemDesc.text = string.Empty;
				
				float[] levelcalc = GetItemLevelAndBar(inventory[slot].exp);
				int level = (int)levelcalc[0];

				itemexpbar.transform.localScale = new Vector3(levelcalc[1], 0.015f, 1f);

				if(level < 10)
				{
					itemLevel.text = "Lv." + level;
				}
				else
				{
					itemLevel.text = "MAX";
				}
				
				for(int i = 0; i < 3; i++)
				{
					if(inventory[slot].aspectLvl[i] > 0)
					{
						itemAspect[i].text = GetGearAspect(inventory[slot].aspect[i] - 200) + " " + inventory[slot].aspectLvl[i];
					}
					else
					{
						itemAspect[i].text = "(EMPTY)";
					}
					aspectObj[i].SetActive(true);
				}
				int[] baseStats = GetGearBaseStats(itemId);
				for(int i = 0; i < 6; i++)
				{
					int statBonus = 0;
					int aspectBonus = 0;
					for(int j = 0; j < 3; j++)
					{
						if(inventory[slot].aspect[j] - 200 == i + 1)
						{
							aspectBonus += inventory[slot].aspectLvl[j];
						}
					}
					// With a base of 0 the total is just the aspect sum, so every stat line
					// matches what the other hovers compute.
					if(baseStats[i] > 0)
					{
						statBonus = (baseStats[i] * level + item.tier * 3) + aspectBonus;
					}
					else
					{
						statBonus = aspectBonus;
					}
					if(statBonus > 0)
					{
						itemStat[i].text = "+" + statBonus;
					}
					else
					{
						itemStat[i].text = string.Empty;
					}
				}
				txtStats.SetActive(true);
			}
			
			hoverItem.SetActive(true);
			
		}
		else
		{
			hoverItem.SetActive(false);
		}
	}
	/// <summary>
	/// Rolls 0 to 99 and maps it to a tier. Below 1 gives tier 3, below 6 tier 2 and below 16 tier
	/// 1, otherwise tier 0, which is 1%, 5%, 10% and 84% with no modifiers. Lowering the roll
	/// shifts the odds toward higher tiers.
	/// </summary>
	int GetRandomTier()
	{
		int rand = Random.Range(0, 100);
		int tier = 0;
		// Item 325 in inventory slot 36 lowers the roll by 7. That makes rolls 0 to 7 give tier 3
		// (8%), 8 to 12 give tier 2 and 13 to 22 give tier 1. The roll is printed before and
		// after.
		if(inventory[36].id == 325)
		{
			print("using forgeblade num " + rand);
			rand -= 7;
			print("using forgeblade num " + rand);
		}
		// Uniform 8 lowers the roll by one more for every 20 player levels once the level is at
		// least 20, using integer division, so level 45 subtracts 2.
		if(Menuu.curUniform == 8)
		{
			int lvl = GetPlayerLevel();
			if(lvl >= 20)
			{
				rand -= lvl / 20;
			}
		}
		if(rand < 1)
		{
			tier = 3;
		}
		else if(rand < 1 + 5)
		{
			tier = 2;
		}
		else if(rand < 1 + 5 + 10)
		{
			tier = 1;
		}
		else
		{
			tier = 0;
		}
		
		return tier;
	}
	/// <summary>
	/// Three-letter label for stat index 0 to 5, used in the level-up popups. Any other index gives
	/// an empty string.
	/// </summary>
	string GetStatShortName(int i)
	{
		string shortName = string.Empty;
		
		if(i == 0)
		{
			shortName = "VIT";
		}
		else if(i == 1)
		{
			shortName = "STR";
		}
		else if(i == 2)
		{
			shortName = "DEX";
		}
		else if(i == 3)
		{
			shortName = "TEC";
		}
		else if(i == 4)
		{
			shortName = "MAG";
		}
		else if(i == 5)
		{
			shortName = "FTH";
		}
		
		return shortName;
	}
	/// <summary>
	/// Sends "LevelUp2" to all peers through the player's NetworkView, then refreshes stats. No
	/// stat gains are applied here.
	/// </summary>
	void LevelUpAllegiance()
	{
		StartCoroutine(LevelUpAllegiance2());
	}
	IEnumerator LevelUpAllegiance2()
	{
		MenuScript.player.GetComponent<NetworkView>().RPC("LevelUp2", RPCMode.All);
		RefreshStats ();
		yield return null;
	}
	void LevelUp()
	{
		StartCoroutine(LevelUp2());
	}
	/// <summary>
	/// Runs entirely before its only yield, so it finishes inside the LevelUp call. AddExp raises
	/// playerLevel before calling LevelUp, so the checks below see the new level.
	/// </summary>
	IEnumerator LevelUp2()
	{
		MenuScript.player.GetComponent<NetworkView>().RPC("LevelUp", RPCMode.All);

		// Past level 100 there are no stat gains. Instead an item is dropped at the player's
		// position.
		if(playerLevel > 100)
		{
			Item item = new Item(49, 1, 0, 1, 0, new int[3] {2, 2, 2}, new int[3] {0, 0, 0});
				
			
			// The item is flattened into 11 ints in the order id, q, exp, tier, corrupted, three
			// aspects and three aspect levels. This is the form passed to Init and SpawnItem.
			int[] itemData = new int[11] {item.id, item.q, item.exp, item.tier, item.corrupted, item.aspect[0], item.aspect[1], item.aspect[2], 
				item.aspectLvl[0], item.aspectLvl[1], item.aspectLvl[2]};

			// The server spawns the networked pickup itself and sends Init as a buffered RPC, so
			// peers that connect later also receive it. A client instead asks the server to spawn
			// it through the SpawnItem RPC.
			if(Network.isServer)
			{
				GameObject droppedItem = (GameObject)Network.Instantiate(Resources.Load("i"),MenuScript.player.transform.position,Quaternion.identity,0);
				droppedItem.GetComponent<NetworkView>().RPC("Init",RPCMode.AllBuffered, itemData);
			}
			else
			{
				GetComponent<NetworkView>().RPC("SpawnItem",RPCMode.Server, itemData, MenuScript.player.transform.position);
			}
		}
		else
		{
			// bonus holds extra points per stat index from the uniform and augment. Several
			// uniforms pick one of two stats by coin flip, and uniform 12 gives 2 to one random
			// stat.
			int[] bonus = new int[6] {0, 0, 0, 0, 0, 0};

			if(Menuu.curUniform == 5)
			{
				bonus[5] = 1;
			}
			else if(Menuu.curUniform == 6)
			{
				if(Random.Range(0, 2) == 0)
				{
					bonus[5] = 1;
				}
				else
				{
					bonus[4] = 1;
				}
			}
			else if(Menuu.curUniform == 7)
			{
				bonus[2] = 1;
			}
			else if(Menuu.curUniform == 10)
			{
				bonus[3] = 1;
			}
			else if(Menuu.curUniform == 11)
			{
				if(Random.Range(0, 2) == 0)
				{
					
					bonus[0] = 1;
				}
				else
				{
					bonus[5] = 1;
				}
			}
			else if(Menuu.curUniform == 12)
			{
				bonus[Random.Range(0, 6)] = 2;
			}
			else if(Menuu.curUniform == 16)
			{
				if(Random.Range(0, 2) == 0)
				{
					bonus[3] = 1;
				}
				else
				{
					bonus[4] = 1;
				}
			}
			else if(Menuu.curUniform == 17)
			{
				if(Random.Range(0, 2) == 0)
				{
					
					bonus[1] = 1;
				}
				else
				{
					bonus[5] = 1;
				}
			}
			else if(Menuu.curUniform == 18)
			{
				if(Random.Range(0, 2) == 0)
				{
					
					bonus[2] = 1;
				}
				else
				{
					bonus[3] = 1;
				}
			}
			else if(Menuu.curUniform == 19)
			{
				if(Random.Range(0, 2) == 0)
				{
					
					bonus[1] = 1;
				}
				else
				{
					bonus[3] = 1;
				}
			}
			else if(Menuu.curUniform == 21)
			{
				bonus[4] = 1;
			}

			// Augments add on top of the uniform bonus. Augment 14 drops hp to 1 before giving +3
			// to a random stat, and the hp++ after both branches then leaves it at 2 unless dead.
			if(Menuu.curAugment == 3)
			{
				bonus[1]++;
			}
			else if(Menuu.curAugment == 13)
			{
				if(Random.Range(0, 2) == 0)
				{
					bonus[3]++;
				}
			}
			else if(Menuu.curAugment == 14)
			{
				hp = 1;
				UpdateHP();
				bonus[Random.Range(0, 6)] += 3;
			}
			else if(Menuu.curAugment == 17)
			{
				bonus[1] += 3;
			}

			// Every third level uses the race stat. Each stat gains raceStat - 2 plus its bonus,
			// and only positive totals apply. A raceStat of 4 with bonus 1 gives +3, while a
			// raceStat of 1 with no bonus gives -1 and is skipped, so no stat decreases here.
			if(playerLevel % 3 == 0)
			{
				for(int i = 0; i < 6; i++)
				{
					int gain = Menuu.raceStat[i] - 2;
					gain += bonus[i];
					if(gain > 0)
					{
						playerBaseStat[i] += gain;
						// The popup text is copied to the paired label at i + 6, and that stat's
						// popup is started with SendMessage("Play").
						statUptxt[i].text = GetStatShortName(i) + "+" + gain;
						statUptxt[i + 6].text = statUptxt[i].text;
						statUp[i].SendMessage("Play");
					}
				}
			}
			else
			{
				// On other levels each stat gains its bonus plus 1 if it matches one of the two
				// traits. Because of the else-if, a stat named by both traits still gains only 1.
				for (int i = 0; i < 6; i++)
				{
					int gain = 0;
					if(bonus[i] > 0)
					{
						gain += bonus[i];
					}

					if(Menuu.curTrait0 == i)
					{
						gain++;
					}
					else if(Menuu.curTrait1 == i)
					{
						gain++;
					}
					if(gain > 0)
					{
						playerBaseStat[i] += gain;
						statUptxt[i].text = GetStatShortName(i) + "+" + gain;
						statUptxt[i + 6].text = statUptxt[i].text;
						statUp[i].SendMessage("Play");
					}
				}
			}
		}
		
		// Both branches end here. One hp is added unless dead, then HP, energy, mana and stats are
		// refreshed.
		if(!dead)
		{
			hp++;
		}
		UpdateHP();
		UpdateEnergy();
		UpdateMana();
		RefreshStats();

		yield return null;
	}
	/// <summary>
	/// Plays the pickup sound and spawns a floating text showing the amount. It then adds to
	/// playerExp and derives the new level from the total with GetPlayerLevel.
	/// </summary>
	public void AddExp(int exp)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/pickupEXP"), Menuu.soundLevel / 10f);
		GameObject expText = (GameObject)Instantiate(Resources.Load("txtGet2"), MenuScript.player.transform.position, Quaternion.identity);
		expText.SendMessage("InitExp", exp);
		playerExp += exp;
		int newLevel = GetPlayerLevel();
		// A gain that skips several levels runs LevelUp once for each, so every level's stat
		// gains and its every-third-level check apply.
		while(newLevel > playerLevel)
		{
			playerLevel++;
			LevelUp();
		}
	}
	/// <summary>
	/// Network-callable copy of AddExp with the same steps, including one LevelUp per level gained.
	/// </summary>
	[RPC]
	void AddExpN(int exp)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/pickupEXP"), Menuu.soundLevel / 10f);
		GameObject expText = (GameObject)Instantiate(Resources.Load("txtGet2"), MenuScript.player.transform.position, Quaternion.identity);
		expText.SendMessage("InitExp", exp);
		playerExp += exp;
		int newLevel = GetPlayerLevel();
		while(newLevel > playerLevel)
		{
			playerLevel++;
			LevelUp();
		}
	}
	/// <summary>
	/// Resets immobile and shrinks the wait bar's fill to zero width, keeping its other axes,
	/// before the bar is shown, so it starts empty. activateWaiting is set before TickWait starts.
	/// </summary>
	public void ActivateWait()
	{
		immobile = 0;
		halfBarImmobile.transform.localScale = new Vector3(0f, halfBarImmobile.transform.localScale.y, halfBarImmobile.transform.localScale.z);
		activateWaiting = true;
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/objective"), Menuu.soundLevel / 10f);
		StartCoroutine(TickWait());
		barImmobile.SetActive(true);
	}
	public void acube()
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/acube"), Menuu.soundLevel / 10f);
	}
	/// <summary>
	/// Only the server clears wormBossCounter and spawnedRelic and starts Wipe. The portal is
	/// switched to 0 at the current challengeLevel, directly on the server or by RPC from a client.
	/// Then every particle object is hidden and both planet indexes reset to 0.
	/// </summary>
	public void DisableObjectives()
	{
		if(Network.isServer)
		{
			wormBossCounter = 0;
			spawnedRelic = false;
			StartCoroutine(Wipe());
		}
		if(Network.isServer)
		{
			ChangePortal(0, challengeLevel);
		}
		else
		{
			GetComponent<NetworkView>().RPC("ChangePortal", RPCMode.Server, 0, challengeLevel);
		}
		for(int i = 0; i < particles.Length; i++)
		{
			particles[i].SetActive(false);
		}
		curPlanet = 0;
		curPlanetTrue = 0;
	}
	/// <summary>
	/// Network entry point that starts the Boss coroutine with the given argument.
	/// </summary>
	[RPC]
	void BOSS(int a)
	{
		StartCoroutine(Boss(a));
	}
}
