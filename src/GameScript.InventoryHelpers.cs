using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour {

	Item EmptyItem(){
		return new Item(0, 0, 0, 0, 0, new int[3], new int[3]);
	}

	void SwapItem(int slot){
		// Same slot rules as PlaceItem, tested before anything leaves the slot.
		if (slot == 36 && (holdingItem.id < 300 || holdingItem.id > 599) || slot == 37 && (holdingItem.id < 600 || holdingItem.id > 699) || slot == 38 && (holdingItem.id < 700 || holdingItem.id > 799) || slot == 39 && (holdingItem.id < 800 || holdingItem.id > 899) || (slot >= 42 && slot <= 44) && (holdingItem.id < 1000 || holdingItem.id > 1999) || ((slot == 40 || slot == 41) && (holdingItem.id < 900 || holdingItem.id > 999)) || slot < 6 && holdingItem.id >= 1000 && holdingItem.id < 2000 && droidCount >= 3){
			Error(2);
			return;
		}

		// SelectItem undoes the old item's gear stats and droid state, PlaceItem applies the new
		// item's.
		Item held = holdingItem;
		SelectItem(slot);
		Item old = holdingItem;
		holdingItem = held;
		PlaceItem(slot);
		holdingItem = old;
		RefreshHoldingSlot();
	}

	void CloseAllMenus(){
		menuStorage.SetActive(false);
		menuBook.SetActive(false);
		menuEmblemForge.SetActive(false);
		menuGather.SetActive(false);
		menuCraft.SetActive(false);
		menuTrasher.SetActive(false);
		menuStory.SetActive(false);
		menuPrism.SetActive(false);
		menuQuest.SetActive(false);
		menuGearMods.SetActive(false);
		menuRecipe.SetActive(false);
		menuCombat.SetActive(false);
		if(!combatMode)
			skillBar.SetActive(false);
		menuPlanets.SetActive(false);

		inventoryOpen = false;
		inventoryMain.SetActive(false);
		hoverItem.SetActive(false);
		emblemAgain = false;
		if(emblemForging)
			EmblemForging();
		if(trashing)
			Trasher();
		if(prisming)
			Prismer();
		if(holdingItem.id != 0)
			DropItem();
		DropCraftItems();
		DropModItems();
		crafting = false;
		canCraft = false;
	}

	void SelectPage(int p){
		// Pages above storageLevel are locked.
		if(p <= storageLevel){
			curStoragePage = p;
			StartCoroutine(RefreshStoragePage(p));
		}
	}

	void HoverItemCraft(int slot){
		HoverItemLent(craft[slot]);
	}

	void HoverItemMod(int slot){
		HoverItemLent(modSlot[slot]);
	}

	void HoverItemLent(Item item){
		// HoverItem reads only inventory[slot], so the item is lent to slot 0 for the call.
		Item slot0Item = inventory[0];
		inventory[0] = item;
		HoverItem(0);
		inventory[0] = slot0Item;
	}

	int GetActiveDroidCount(){
		int n = 0;
		for(int i = 42; i < 45; i++){
			if(inventory[i].id >= 1000 && inventory[i].id < 2000)
				n++;
		}
		return n;
	}

	// Currency: Credit 52, Wealth Trophy 59, Champion Badge 49, summed over backpack slots 0-35
	public int GetCredits(){ return CountId(52); }
	public int GetTrophies(){ return CountId(59); }
	public int GetBadges(){ return CountId(49); }
	public void RemoveCredits(int n){ RemoveId(52, n); }
	public void RemoveTrophies(int n){ RemoveId(59, n); }
	public void RemoveBadges(int n){ RemoveId(49, n); }

	private int CountId(int id){
		int n = 0;
		for(int i = 0; i < 36; i++){
			if(inventory[i].id == id)
				n += inventory[i].q;
		}
		return n;
	}

	private void RemoveId(int id, int n){
		for(int i = 0; i < 36 && n > 0; i++){
			if(inventory[i].id == id){
				int taken = Mathf.Min(n, inventory[i].q);
				inventory[i].q -= taken;
				n -= taken;
				// RefreshSlot empties a stack that reached 0.
				RefreshSlot(i);
			}
		}
	}

	void RefreshRecipeUnlock(){
		if(craftType == 2){
			recipeButtons.SetActive(false);
			for(int n = 0; n < 12; n++){
				recipeLock[n].SetActive(false);
			}
			ultLocksObj.SetActive(true);
			for(int j = 0; j < 36; j++){
				ultLocks[j].SetActive(ultLocksUnlocked[curRecipePage, j] == 0);
			}
		}else{
			ultLocksObj.SetActive(false);
			recipeButtons.SetActive(true);
			for(int n = 0; n < 12; n++){
				if(craftType == 0)
					recipeLock[n].SetActive(GetRecipeUnlocked0(curRecipePage, n) == 0);
				else
					recipeLock[n].SetActive(recipeUnlocked1[curRecipePage, n] == 0);
			}
		}
	}

	void Craft(){
		if(!canCraft)
			return;

		craftValue += 10;
		sparks.Play();

		if(craftValue >= 100){
			craftValue = 0;
			Item result;
			if(craftType == 1)
				result = alchemytobecrafted;
			else
				result = geartobecrafted;
			if(result.id == 0)
				return;
			if(result.q == 0)
				result.q = 1;

			// One unit of each input is used. The ultimate forge reads only slots 0 and 2.
			for(int i = 0; i < 3; i++){
				if(craftType == 2 && i == 1)
					continue;
				craft[i].q--;
			}
			// Slot 3 is the output.
			craft[3] = result;
			for(int i = 0; i < 4; i++){
				RefreshSlotCraft(i);
			}

			CheckRecipeStatus(result.id, result.q);
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/create"), Menuu.soundLevel / 10f);
			// A filled output slot blocks crafting until it is taken.
			CraftCheck();
		}
	}

	private Item GetGearCrafted(){
		// Material sets and results from QuickCraft's gear table. As in GetAlchemyCrafted the slot
		// order picks the result: abc, acb, bac, bca, cab, cba give entries 0 to 5.
		int[,] mats = new int[,]{
			{101, 111, 121}, {101, 111, 131}, {101, 131, 121}, {131, 111, 121},
			{102, 112, 122}, {102, 112, 132}, {102, 132, 122}, {132, 112, 122},
			{103, 113, 123}, {103, 113, 133}, {103, 133, 123}, {133, 113, 123}
		};
		int[,] ids = new int[,]{
			{300, 350, 400, 450, 500, 550}, {600, 700, 701, 800, 801, 1000},
			{301, 351, 401, 451, 501, 551}, {601, 702, 703, 802, 803, 1001},
			{302, 352, 402, 452, 502, 552}, {602, 704, 705, 804, 805, 1002},
			{303, 353, 403, 453, 503, 553}, {603, 706, 707, 806, 807, 1003},
			{304, 354, 404, 454, 504, 554}, {604, 708, 709, 808, 809, 1004},
			{305, 355, 405, 455, 505, 555}, {605, 710, 711, 810, 811, 1005}
		};
		Item item = EmptyItem();
		int mat1 = craft[0].id;
		int mat2 = craft[1].id;
		int mat3 = craft[2].id;

		for(int r = 0; r < 12; r++){
			int a = mats[r, 0];
			int b = mats[r, 1];
			int c = mats[r, 2];
			int order = -1;
			if(mat1 == a && mat2 == b && mat3 == c){
				order = 0;
			}else if(mat1 == a && mat2 == c && mat3 == b){
				order = 1;
			}else if(mat1 == b && mat2 == a && mat3 == c){
				order = 2;
			}else if(mat1 == b && mat2 == c && mat3 == a){
				order = 3;
			}else if(mat1 == c && mat2 == a && mat3 == b){
				order = 4;
			}else if(mat1 == c && mat2 == b && mat3 == a){
				order = 5;
			}
			if(order != -1){
				item.id = ids[r, order];
				item.q = 1;
				item.tier = GetRandomTier();
				break;
			}
		}
		return item;
	}

	void ForgeEmblem(int slot){
		int id = inventory[slot].id;
		inventory[slot].q -= 10;
		RefreshSlot(slot);
		holdingItem = new Item(GetEmblemID(id), 1, 0, 0, 0, new int[3], new int[3]);
		RefreshHoldingSlot();
		// Leaves the mode so the emblem can be placed; PlaceItem, PlaceOneItem and CombineItem
		// re-enter it while emblemAgain is set.
		EmblemForging();
		emblemAgain = true;
	}

	void PrismItem(int slot){
		// A prism id is its shard id plus 3.
		int id = inventory[slot].id;
		inventory[slot].q--;
		RefreshSlot(slot);
		holdingItem = new Item(id + 3, 1, 0, 0, 0, new int[3], new int[3]);
		RefreshHoldingSlot();
		Prismer();
	}

	void TrashItem(int slot){
		inventory[slot] = EmptyItem();
		RefreshSlot(slot);
	}

	void CheckCheat(){
	}

	IEnumerator CameraZoom(int a){
		yield break;
	}

	IEnumerator CameraZoom2(int a){
		yield break;
	}
}
