/*
 * Moves items between the hand (holdingItem) and the inventory, storage pages, gather, craft, mod,
 * quest and combat-chip slots, and keeps stats, mods and droids in line with those moves. Click
 * handlers select, split, combine or swap against holdingItem, then call the matching Refresh
 * method so the UI shows the new contents. Shift-click coroutines move a whole stack in one step,
 * and the shared shiftclicking flag stops a second move from starting while one is running. Taking
 * worn gear off subtracts its share from GEARSTAT, rebroadcasts equippedIDs to the network and
 * recomputes HP, energy and mana. GetFinalStat combines GEARSTAT, chip, race and base stats.
 */
using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour {

/// <summary>
/// Spawns the quest reward as a stream of exp pickups, one every 0.1 seconds, at a point 5 units
/// right of the player. The point is fixed when the coroutine starts. Each branch takes a chunk
/// only if some exp is still left after it, so the remainder ends as single points. Example, tier 1
/// gives 350: exp6 (100 left), exp5 (40), exp4 (20), exp3 (5), then five exp0.
/// </summary>
private IEnumerator QuestEXP (int tier) {
int exp = 100+tier*250;
Vector3 pos = new Vector3(MenuScript.player.transform.position.x+5, MenuScript.player.transform.position.y,0);
while(exp>0) {
if(exp-1000>0) {
exp-=1000;
Instantiate(Resources.Load("exp/exp7"),pos,Quaternion.identity);
}
else if(exp-250>0) {
exp-=250;
Instantiate(Resources.Load("exp/exp6"),pos,Quaternion.identity);
}
else if(exp-60>0) {
exp-=60;
Instantiate(Resources.Load("exp/exp5"),pos,Quaternion.identity);
}
else if(exp-20>0) {
exp-=20;
Instantiate(Resources.Load("exp/exp4"),pos,Quaternion.identity);
}
else if(exp-15>0) {
exp-=15;
Instantiate(Resources.Load("exp/exp3"),pos,Quaternion.identity);
}
else if(exp-10>0) {
exp-=10;
Instantiate(Resources.Load("exp/exp2"),pos,Quaternion.identity);
}
else if(exp-5>0) {
exp-=5;
Instantiate(Resources.Load("exp/exp1"),pos,Quaternion.identity);
}
else {
exp--;
Instantiate(Resources.Load("exp/exp0"),pos,Quaternion.identity);
}
yield return new WaitForSeconds(0.1f);
}
}

/// <summary>
/// Returns false if any of the other two aspect slots on the modded gear already holds the held
/// mod's id, so one mod type can't fill two slots.
/// </summary>
private bool CanAddMod (int a) {
bool canAdd = true;
for(int i=0;i<3;i++) {
if(i != a && modSlot[0].aspect[i] == holdingItem.id) {
canAdd = false;
}
}
return canAdd;
}

/// <summary>
/// Adds one level of the held mod to aspect slot a of the gear in modSlot[0] and uses one of the
/// held mods. The mod id must be 201 to 229, gear must be present, and the level must be below 5.
/// </summary>
private void AddMod (int a) { // when clicked add holding item;
print("a: "+a+" aspectid: "+modSlot[0].aspect[a]+" aspectlvl "+modSlot[0].aspectLvl[a]);
if(holdingItem.id>200 && holdingItem.id<230) {
if(modSlot[0].id != 0) {
if(modSlot[0].aspectLvl[a]<5) {
// The slot must hold this same mod or be empty (0). The branch below also lets a different id be
// overwritten when its level is 0.
if(modSlot[0].aspect[a] == holdingItem.id || modSlot[0].aspect[a] == 0) {
if(CanAddMod(a)) {
modSlot[0].aspectLvl[a] +=1;
modObj[a].GetComponent<Animation>().Play();
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/addmod") as AudioClip, Menuu.soundLevel/10);
modSlot[0].aspect[a] = holdingItem.id;
holdingItem.q -=1;
RefreshHoldingSlot();
RefreshGearMods();
}
}
else if(modSlot[0].aspectLvl[a] == 0) {
if(CanAddMod(a)) {
modSlot[0].aspectLvl[a] +=1;
modObj[a].GetComponent<Animation>().Play();
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/addmod") as AudioClip, Menuu.soundLevel/10);
modSlot[0].aspect[a] = holdingItem.id;
holdingItem.q -=1;
RefreshHoldingSlot();
RefreshGearMods();
}
}
}
else {
print ("error. aspect level is 5 or more");
}
}
else {
print ("error. nothing it mod slot");
}
}
else {
print ("error. cannot place that item, id is out of range");
}
}

/// <summary>
/// Completing a quest counts it, starts the exp reward for its tier, puts the quest's item in the
/// hand and clears the quest type.
/// </summary>
private void SelectItemQuest (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/questC") as AudioClip, Menuu.soundLevel/10);
questObj[slot].GetComponent<Animation>().Play();
++questsCompleted;
StartCoroutine(QuestEXP(quest[slot].tier));
holdingItem = inventoryQuest[slot];
inventoryQuest[slot] = EmptyItem();
quest[slot].type = 0;
RefreshQuests();
RefreshHoldingSlot();
}

private void SelectItemMod (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
holdingItem = modSlot[slot];
modSlot[slot] = EmptyItem();
modWires.gameObject.SendMessage("Animd2");
RefreshGearMods();
RefreshSlotMod (slot);
RefreshHoldingSlot();
}

private void SelectItemStorage (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
// Storage is one flat array shown 30 slots per page. For example, page 2, slot 4 maps to index 64,
// but refreshing uses the page-relative slot.
int trueSlot = slot+(curStoragePage*30);
holdingItem = storage[trueSlot];
storage[trueSlot] = EmptyItem();
RefreshSlotStorage (slot);
RefreshHoldingSlot();
}


private void SelectItemGather (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
holdingItem = gatherStorage[slot];
gatherStorage[slot] = EmptyItem();
RefreshSlotGather(slot);
RefreshHoldingSlot();
}
/// <summary>
/// The coroutine does its work before its only yield, so the whole move finishes on the first step.
/// shiftclicking drops an overlapping call instead of queuing it.
/// </summary>
private IEnumerator ShiftClickGather (int slot) { // moving gather item
print("shift click craft");
if(!shiftclicking) {
shiftclicking = true;
bool foundStack = false;
int foundSlot = 0;
int id = gatherStorage[slot].id;
//normal gear or item storage
if(id < 300 || id >= 2000) {
// look for stack
for(int i=0;i<36;i++) {
// Picks the first of the 36 regular inventory slots with the same id whose total would stay at
// 9999 or below. A stack that would overflow is never split.
if(inventory[i].id == id && inventory[i].q+gatherStorage[slot].q<=9999) {
foundStack = true;
foundSlot = i;
break;
}
}
// place
if(foundStack == true) { // found a stack.
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
inventory[foundSlot].q += gatherStorage[slot].q;
gatherStorage[slot] = EmptyItem();
RefreshSlot (foundSlot);
RefreshSlotGather(slot);
}
else { // look for empty slot
// If no stack or empty slot exists, nothing moves and the item stays in gather.
for(int i=0;i<36;i++) {
if(inventory[i].id == 0) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
inventory[i] = gatherStorage[slot];
gatherStorage[slot] = EmptyItem();
RefreshSlot(i);
RefreshSlotGather(slot);
break;
}
}
}

} // END IF NORMAL ITEM STORAGE
// equipable
else {
for(int i=0;i<36;i++) {
if(inventory[i].id == 0) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
inventory[i] = gatherStorage[slot];
gatherStorage[slot] = EmptyItem();
RefreshSlot(i);
RefreshSlotGather(slot);
break;
}
}
} // END IF EQUIPABLE
shiftclicking = false;
}
yield return null;
}

/// <summary>
/// Works the same way as ShiftClickGather but takes items from the craft slots. CraftCheck runs
/// after each move so the craft result follows the inputs.
/// </summary>
private IEnumerator ShiftClickCraft (int slot) { // moving craft item
print("shift click craft");
if(!shiftclicking) {
shiftclicking = true;
bool foundStack = false;
int foundSlot = 0;
int id = craft[slot].id;
//normal gear or item storage
if(id < 300 || id >= 2000) {
// look for stack
for(int i=0;i<36;i++) {
if(inventory[i].id == id && inventory[i].q+craft[slot].q<=9999) {
foundStack = true;
foundSlot = i;
break;
}
}
// place
if(foundStack == true) { // found a stack.
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
inventory[foundSlot].q += craft[slot].q;
craft[slot] = EmptyItem();
RefreshSlot (foundSlot);
RefreshSlotCraft(slot);
CraftCheck();
}
else { // look for empty slot
for(int i=0;i<36;i++) {
if(inventory[i].id == 0) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
inventory[i] = craft[slot];
craft[slot] = EmptyItem();
RefreshSlot(i);
RefreshSlotCraft(slot);
CraftCheck();
break;
}
}
}

} // END IF NORMAL ITEM STORAGE
// equipable
else {
for(int i=0;i<36;i++) {
if(inventory[i].id == 0) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
inventory[i] = craft[slot];
craft[slot] = EmptyItem();
RefreshSlot(i);
RefreshSlotCraft(slot);
CraftCheck();
break;
}
}
} // END IF EQUIPABLE
shiftclicking = false;
}
yield return null;
}



/// <summary>
/// Moves an item from the current storage page into the 36 regular inventory slots, stacking where
/// it can.
/// </summary>
private IEnumerator ShiftClickStorage (int slot) { // moving storage item
if(!shiftclicking) {
shiftclicking = true;
int trueSlot = slot+curStoragePage*30;
bool foundStack = false;
int foundSlot = 0;
int id = storage[trueSlot].id;
//normal gear or item storage
if(id < 300 || id >= 2000) {
// look for stack
for(int i=0;i<36;i++) {
if(inventory[i].id == id && inventory[i].q+storage[trueSlot].q<=9999) {
foundStack = true;
foundSlot = i;
break;
}
}
// place
if(foundStack == true) { // found a stack.
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
inventory[foundSlot].q += storage[trueSlot].q;
storage[trueSlot] = EmptyItem();
RefreshSlot (foundSlot);
StartCoroutine(RefreshStoragePage(curStoragePage));
}
else { // look for empty slot
for(int i=0;i<36;i++) {
if(inventory[i].id == 0) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
inventory[i] = storage[trueSlot];
storage[trueSlot] = EmptyItem();
RefreshSlot(i);
StartCoroutine(RefreshStoragePage(curStoragePage));
break;
}
}
}

} // END IF NORMAL ITEM STORAGE
// equipable
else {
for(int i=0;i<36;i++) {
if(inventory[i].id == 0) {
// Only the first empty inventory slot is considered. If it is in 0 to 5, the item is a droid (1000
// and up) and droidCount is already 3, an error is shown and nothing moves.
if(storage[trueSlot].id >= 1000 && i < 6 && droidCount >=3) { // if we are going to take a droid from storage and there already is 3 in inventory do not allow...
Error(2); // Droid is full
}
else {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
inventory[i] = storage[trueSlot];
storage[trueSlot] = EmptyItem();
RefreshSlot(i);
StartCoroutine(RefreshStoragePage(curStoragePage));
}
break;
}
}
} // END IF EQUIPABLE
shiftclicking = false;
}
yield return null;
}
/// <summary>
/// Moves an inventory item, including worn gear from slots above 35, into the storage page on
/// screen only. Other pages are never searched, so a full page blocks the move.
/// </summary>
private IEnumerator ShiftClick (int slot) { // moving inventory item
if(!shiftclicking) {
shiftclicking = true;
int id = inventory[slot].id;
bool foundStack = false;
int foundSlot = 0;
int pageStart = curStoragePage*30;
int limit = pageStart+30;
//normal gear or item storage
if(id < 300 || id >= 2000) {
// look for stack
for(int i=pageStart;i<limit;i++) {
if(storage[i].id == id && storage[i].q+inventory[slot].q<=9999) {
foundStack = true;
foundSlot = i;
break;
}
}
// place
if(foundStack == true) { // found a stack.
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
storage[foundSlot].q += inventory[slot].q;
inventory[slot] = EmptyItem();
RefreshSlot (slot);
StartCoroutine(RefreshStoragePage(curStoragePage));
}
else { // look for empty slot
for(int i=pageStart;i<limit;i++) {
if(storage[i].id == 0) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
storage[i] = inventory[slot];
inventory[slot] = EmptyItem();
RefreshSlot(slot);
StartCoroutine(RefreshStoragePage(curStoragePage));
break;
}
}
}

} // END IF NORMAL ITEM STORAGE
// equipable
else {
for(int i=pageStart;i<limit;i++) {
if(storage[i].id == 0) {
// Slots 36 to 41 are worn gear. Taking gear off removes its stat share, tier*3 + base*level for
// each positive base stat, and its stat aspects (201 to 206), as SelectItem does.
if(slot>35) { // if we took it off...
if(slot == 36) {
equippedIDs[0] = 0;
}
else if (slot == 37) {
equippedIDs[1] = 0;
}
else if (slot == 38) {
equippedIDs[2] = 0;
}
else if (slot == 39) {
equippedIDs[3] = 0;
}
//update gearstat:
int[] baseStats = GetGearBaseStats(inventory[slot].id);
int iLevel = GetItemLevel(inventory[slot].exp);
for(int xx=0;xx<6;xx++) {
if(baseStats[xx]>0) {
// Example: tier 2, base stat 4 and item level 3 removes 6 + 12 = 18.
GEARSTAT[xx] -= inventory[slot].tier*3 + baseStats[xx]*iLevel;
txtPlayerStat[xx].GetComponent<Animation>().Play();
}
for(int j=0;j<3;j++) {
// Aspect ids map onto stat indexes: for example, 203 - 200 = 3 matches xx = 2.
if(inventory[slot].aspect[j] - 200 == xx+1) {
GEARSTAT[xx] -= inventory[slot].aspectLvl[j];
}
}
}
RefreshStats();
// Clears this view's buffered RPCs before buffering a new UA call, so players who join later get
// only the latest appearance.
Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs,0,dead);
UpdateHP();
UpdateEnergy();
UpdateMana();
}
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
storage[i] = inventory[slot];
inventory[slot] = EmptyItem();
RefreshMODS();
RefreshSlot(slot);
StartCoroutine(RefreshStoragePage(curStoragePage));
// Storing a droid from slot 42 or above frees its index in activated and droid (slot - 42) and
// lowers droidCount.
if(storage[i].id >=1000 && storage[i].id <2000 && slot>41) { // Droid check and progression
droidCount--;
activated[slot-42] = false;
droid[slot-42].SendMessage("Deactivate",SendMessageOptions.DontRequireReceiver);
UpdateDroids();
}
break;
}
}
} // END IF EQUIPABLE
shiftclicking = false;
}
yield return null;
}

/// <summary>
/// Shift-click from inventory into the 3 craft slots. What is accepted depends on craftType: 0
/// takes ids 101 to 199, and 1 takes ids below 50. Any other craftType or id moves nothing.
/// </summary>
private IEnumerator ShiftClick2 (int slot) { // When shift clicked to put into the craft area
if(!shiftclicking) {
shiftclicking = true;
int id = inventory[slot].id;
bool foundStack = false;
int foundSlot = 0;

if(craftType == 0) { // 0 is corruption.....
if(id<200 && id>100) {
// look for stack
for(int i=0;i<3;i++) {
if(craft[i].id == id && craft[i].q+inventory[slot].q<=9999) {
foundStack = true;
foundSlot = i;
break;
}
}
// place
if(foundStack == true) { // found a stack.
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
craft[foundSlot].q += inventory[slot].q;
inventory[slot] = EmptyItem();
RefreshSlot (slot);
RefreshSlotCraft(foundSlot);
}
else { // look for empty slot
for(int i=0;i<3;i++) { //search to put in craft
if(craft[i].id == 0) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
craft[i] = inventory[slot];
inventory[slot] = EmptyItem();
RefreshSlot(slot);
RefreshSlotCraft(i);
break;
}
}
}
}
}
else if(craftType == 1) { // mod removal for engineer
if(id<50) {// check for id range for mods
// look for stack
for(int i=0;i<3;i++) {
if(craft[i].id == id && craft[i].q+inventory[slot].q<=9999) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
foundStack = true;
foundSlot = i;
break;
}
}
// place
if(foundStack == true) { // found a stack.
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
craft[foundSlot].q += inventory[slot].q;
inventory[slot] = EmptyItem();
RefreshSlot (slot);
RefreshSlotCraft(foundSlot);
}
else { // look for empty slot
for(int i=0;i<3;i++) { //search to put in craft
if(craft[i].id == 0) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK3") as AudioClip, Menuu.soundLevel/10);
craft[i] = inventory[slot];
inventory[slot] = EmptyItem();
RefreshSlot(slot);
RefreshSlotCraft(i);
break;
}
}
}

}
}

shiftclicking = false;
}
// Runs even when the move was dropped by the shiftclicking guard.
CraftCheck();
yield return null;
}


/// <summary>
/// Picks up the whole stack into the hand. If the slot was a droid slot (42 to 44) or worn gear
/// (above 35), the droid, stat, appearance and mod upkeep follows.
/// </summary>
private void SelectItem (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
holdingItem = inventory[slot];
inventory[slot] = EmptyItem();
RefreshSlot(slot);
RefreshHoldingSlot();
if(holdingItem.id >=1000 && holdingItem.id <2000 && slot >41 && slot <45) { // Droid check and progression
droidCount--;
activated[slot-42] = false;
droid[slot-42].SendMessage("Deactivate",SendMessageOptions.DontRequireReceiver);
UpdateDroids();
}
// The gear's stat share is taken from holdingItem, because the slot was already emptied above.
if(slot>35) { // if we took it off...
if(slot == 36) {
equippedIDs[0] = inventory[slot].id;
}
else if (slot == 37) {
equippedIDs[1] = inventory[slot].id;
}
else if (slot == 38) {
equippedIDs[2] = inventory[slot].id;
}
else if (slot == 39) {
equippedIDs[3] = inventory[slot].id;
}


//update gearstat:
int[] baseStats = GetGearBaseStats(holdingItem.id);
int iLevel = GetItemLevel(holdingItem.exp);
for(int i=0;i<6;i++) {
if(baseStats[i]>0) {
GEARSTAT[i] -= holdingItem.tier*3 + baseStats[i]*iLevel;
txtPlayerStat[i].GetComponent<Animation>().Play();
}
for(int j=0;j<3;j++) {
if(holdingItem.aspect[j] - 200 == i+1) {
GEARSTAT[i] -= holdingItem.aspectLvl[j];
txtPlayerStat[i].GetComponent<Animation>().Play();
}
}


}
RefreshStats();
Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
// The appearance change goes to all clients buffered, after the old buffered calls are removed.
MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
RefreshMODS();
UpdateHP();
UpdateEnergy();
UpdateMana();

}
}


/// <summary>
/// Halves a craft stack with integer division. The slot keeps the smaller half and the hand gets
/// the rest, for example 7 leaves 3 in the slot and 4 in the hand. A stack of 1 does nothing.
/// </summary>
private void SplitItemCraft (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK2") as AudioClip, Menuu.soundLevel/10);
if(craft[slot].q >1) {
int totalQ = craft[slot].q;
craft[slot].q /= 2;
int heldQ = totalQ-craft[slot].q;
print(heldQ+ " minus " + craft[slot].q);
// The held item copies id, exp, tier, corruption and aspects from the source, so both halves are
// the same item.
holdingItem = new Item (craft[slot].id,heldQ,craft[slot].exp,craft[slot].tier, craft[slot].corrupted,craft[slot].aspect, craft[slot].aspectLvl);
RefreshSlotCraft(slot);
RefreshHoldingSlot();
CraftCheck();
}
}

/// <summary>
/// Same split as SplitItemCraft, using the page-mapped storage index.
/// </summary>
private void SplitItemStorage (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK2") as AudioClip, Menuu.soundLevel/10);
int trueSlot = slot+(30*curStoragePage);
if(storage[trueSlot].q >1) {
int totalQ = storage[trueSlot].q;
storage[trueSlot].q /= 2;
int heldQ = totalQ-storage[trueSlot].q;
print(heldQ+ " minus " + storage[trueSlot].q);
holdingItem = new Item (storage[trueSlot].id,heldQ,storage[trueSlot].exp,storage[trueSlot].tier, storage[trueSlot].corrupted,storage[trueSlot].aspect, storage[trueSlot].aspectLvl);
RefreshSlotStorage(slot);
RefreshHoldingSlot();
}
}

/// <summary>
/// Same split for an inventory slot.
/// </summary>
private void SplitItem (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK2") as AudioClip, Menuu.soundLevel/10);
if(inventory[slot].q >1) {
int totalQ = inventory[slot].q;
inventory[slot].q /= 2;
int heldQ = totalQ-inventory[slot].q;
print(heldQ+ " minus " + inventory[slot].q);
holdingItem = new Item (inventory[slot].id,heldQ,inventory[slot].exp,inventory[slot].tier, inventory[slot].corrupted,inventory[slot].aspect, inventory[slot].aspectLvl);
RefreshSlot(slot);
RefreshHoldingSlot();
}
}

/// <summary>
/// Merges the whole hand into the slot, then caps it at 9999 and returns the excess to the hand.
/// For example, 9000 + 1500 leaves 9999 in the slot and 501 held. Ids are not compared here.
/// </summary>
private void CombineItemCraft (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
craft[slot].q += holdingItem.q;
holdingItem.q = 0;
if(craft[slot].q >9999) {
int overflow = craft[slot].q-9999;
craft[slot].q = 9999;
holdingItem.q= overflow;
}
RefreshSlotCraft(slot);
RefreshHoldingSlot();
CraftCheck();
}

/// <summary>
/// Same merge and cap for the storage slot on the current page.
/// </summary>
private void CombineItemStorage (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
int trueSlot = slot+curStoragePage*30;
storage[trueSlot].q += holdingItem.q;
holdingItem.q = 0;
if(storage[trueSlot].q >9999) {
int overflow = storage[trueSlot].q-9999;
storage[trueSlot].q = 9999;
holdingItem.q= overflow;
}
RefreshSlotStorage(slot);
RefreshHoldingSlot();
}
/// <summary>
/// Updates the three mod displays for the gear in modSlot[0]. It shows the mod icon, name and level
/// when both aspect and level are set, "Place Mod" when gear has an empty aspect, and a gray "-"
/// when there is no gear.
/// </summary>
private void RefreshGearMods ( ) {
int gearID = modSlot[0].id;
for(int i=0;i<3;i++) {
if(gearID>0) {
if(modSlot[0].aspect[i]>0 && modSlot[0].aspectLvl[i]>0) {

modObj[i].GetComponent<Renderer>().material = Resources.Load("i/i"+modSlot[0].aspect[i]) as Material;
txtMods[i].text = GetItemName(modSlot[0].aspect[i])+" "+modSlot[0].aspectLvl[i];
txtMods[i].color = Color.yellow;
}
else {
modObj[i].GetComponent<Renderer>().material = Resources.Load("i/i0") as Material;
txtMods[i].text = "Place Mod";
txtMods[i].color = Color.white;
}
}
else { // if no gear is present
modObj[i].GetComponent<Renderer>().material = Resources.Load("i/i0") as Material;
txtMods[i].text ="-";
txtMods[i].color = Color.gray;
}
// The second set of text fields copies only the text, not the colour.
txtMods[i+3].text = txtMods[i].text;
}
}
/// <summary>
/// Rebuilds CHIPSTAT from the six chip slots. Chip ids 2 to 7 give stats 0 to 5 +3, 52 to 57 give
/// +7, and 102 to 107 give +15. Any other id adds nothing, and duplicate chips add up.
/// </summary>
private void RefreshChipStats() {
for(int i=0;i<6;i++) {
CHIPSTAT[i] = 0;
}
for(int i=0;i<6;i++) {
switch(combatChips[i]) {
case 2:
CHIPSTAT[0] += 3;
break;
case 52:
CHIPSTAT[0] += 7;
break;
case 102:
CHIPSTAT[0] += 15;
break;
case 3:
CHIPSTAT[1] += 3;
break;
case 53:
CHIPSTAT[1] += 7;
break;
case 103:
CHIPSTAT[1] += 15;
break;
case 4:
CHIPSTAT[2] += 3;
break;
case 54:
CHIPSTAT[2] += 7;
break;
case 104:
CHIPSTAT[2] += 15;
break;
case 5:
CHIPSTAT[3] += 3;
break;
case 55:
CHIPSTAT[3] += 7;
break;
case 105:
CHIPSTAT[3] += 15;
break;
case 6:
CHIPSTAT[4] += 3;
break;
case 56:
CHIPSTAT[4] += 7;
break;
case 106:
CHIPSTAT[4] += 15;
break;
case 7:
CHIPSTAT[5] += 3;
break;
case 57:
CHIPSTAT[5] += 7;
break;
case 107:
CHIPSTAT[5] += 15;
break;
}
}
}
// Get the stat in a certain slot including race, gear, chips and player level
public int GetFinalStat(int slot) {
RefreshChipStats();
int gearStat = GEARSTAT[slot];
if(slot == 0) {
// Gear counts half for stat 0, with integer division: for example, 15 gives 7.
gearStat = gearStat/2;
}
return playerBaseStat[slot]+gearStat+Menuu.raceStat[slot]+CHIPSTAT[slot];
}

/// <summary>
/// Adds the held quantity to the slot and caps it at 9999 like CombineItemStorage. EmblemForging
/// runs after the slot total rises but before the hand is zeroed.
/// </summary>
private void CombineItem (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
inventory[slot].q += holdingItem.q;
if(emblemAgain) {
EmblemForging();
}
holdingItem.q = 0;
if(inventory[slot].q >9999) {
int overflow = inventory[slot].q-9999;
inventory[slot].q = 9999;
holdingItem.q= overflow;
}
RefreshSlot(slot);
RefreshHoldingSlot();
}

/// <summary>
/// Exchanges hand and craft slot, then rechecks the craft result.
/// </summary>
private void SwapItemCraft (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
Item backItem = holdingItem;
holdingItem = craft[slot];
craft[slot] = backItem;
RefreshSlotCraft(slot);
RefreshHoldingSlot();
CraftCheck();
}

/// <summary>
/// Exchanges only the chip id. The other fields of holdingItem stay as they were. HP and mana are
/// updated because chips feed CHIPSTAT.
/// </summary>
private void SwapCombatChip (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
int heldID = holdingItem.id;
holdingItem.id = combatChips[slot];
combatChips[slot] = heldID;
RefreshCombatChipMenu();
RefreshHoldingSlot();
UpdateHP();
UpdateMana();
}

/// <summary>
/// Exchanges hand and mod slot, then redraws the mod display for the gear now in modSlot[0].
/// </summary>
private void SwapItemMod (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
Item backItem = holdingItem;
holdingItem = modSlot[slot];
modSlot[slot] = backItem;
RefreshGearMods();
RefreshSlotMod(slot);
RefreshHoldingSlot();
}

/// <summary>
/// Exchanges hand and the storage slot on the current page, using the flat index for the array and
/// the page slot for the refresh.
/// </summary>
private void SwapItemStorage (int slot) {
GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/CLICK1") as AudioClip, Menuu.soundLevel/10);
int trueSlot = slot+curStoragePage*30;
Item backItem = holdingItem;
holdingItem = storage[trueSlot];
storage[trueSlot] = backItem;
RefreshSlotStorage(slot);
RefreshHoldingSlot();
}
}
