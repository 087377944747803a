/*
 * Rolls random rewards for two networked loot boxes, fires combat-chip skills, and moves the held
 * item between inventory, craft, storage, mod and chip slots. Every drop is spawned on all peers
 * with Network.Instantiate and set up by a buffered RPC. Chips are sent by id through "Chip".
 * Other items go as an eleven-int array through "Init". The placing methods share holdingItem:
 * each copies it into a slot and then resets or decrements it before refreshing the UI. Placing
 * into slots above 35 adds gear stats and re-buffers the player's appearance. Skill use is gated
 * by the skilling and skillInUse flags, which timed coroutines clear again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public partial class GameScript : MonoBehaviour
{


    /// <summary>
    /// Rolls one reward and spawns it as a networked pickup at dropPos. Reward ids above 1000 stand
    /// for chips: 1000 is subtracted and the result goes through the "Chip" RPC. Any other id is
    /// packed into an item array with a quantity and sent through "Init".
    /// </summary>
    [RPC]
    void EpicPrize(Vector3 dropPos)
    {

        // Random.Range with ints excludes the upper bound, so roll is 0-99. The tiers are 1% (0),
        // 9% (1-9), 15% (10-24), 15% (25-39) and 60% (40-99).
        int roll = Random.Range(0, 100);
        int rewardID = 0;
        int amount = 1;
        // z is forced to 0, so the pickup spawns at z 0 whatever z the caller passed.
        dropPos = new Vector3(dropPos.x, dropPos.y, 0);
        if (roll == 0)
        {
            // Only this 1% branch plays the extra sound before the reward is picked.
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter4"), Menuu.soundLevel / 10);
            // pick is 0, 1 or 2, and the chain covers all three values, so rewardID is never left
            // at 0 here.
            int pick = Random.Range(0, 3);
            if (pick == 0)
            {
                rewardID = 349;
            }
            else if (pick == 1)
            {
                rewardID = 399;
            }
            else if (pick == 2)
            {
                rewardID = 449;
            }
        }
        else if (roll < 10)
        {
            // Gives 1102 to 1107. Every value is above 1000, so it later becomes a chip id; for
            // example 1105 becomes chip 105.
            rewardID = Random.Range(1102, 1108);
        }
        else if (roll < 25)
        {
            // Each pick draws one of five consecutive ids: 101-105, 111-115, 121-125 or 131-135.
            int pick = Random.Range(0, 4);
            if (pick == 0)
            {
                rewardID = Random.Range(101, 106);
            }
            else if (pick == 1)
            {
                rewardID = Random.Range(111, 116);
            }
            else if (pick == 2)
            {
                rewardID = Random.Range(121, 126);
            }
            else if (pick == 3)
            {
                rewardID = Random.Range(131, 136);
            }
            // The upper bound is exclusive, so the stack size is 5 to 10.
            amount = Random.Range(5, 11);
        }

        else if (roll < 40)
        {
            // Each branch sets a fixed id with a large amount: 2000-9998 for ids 52 and 51, and
            // 1000-4999 for id 57.
            int pick = Random.Range(0, 3);
            if (pick == 0)
            {
                rewardID = 52;
                amount = Random.Range(2000, 9999);
            }
            else if (pick == 1)
            {
                rewardID = 51;
                amount = Random.Range(2000, 9999);
            }
            else if (pick == 2)
            {
                rewardID = 57;
                amount = Random.Range(1000, 5000);
            }
        }

        else
        {
            // Uses the same id pool as the 10-24 tier, but with a smaller stack of 3 to 8.
            int pick = Random.Range(0, 4);
            if (pick == 0)
            {
                rewardID = Random.Range(101, 106);
            }
            else if (pick == 1)
            {
                rewardID = Random.Range(111, 116);
            }
            else if (pick == 2)
            {
                rewardID = Random.Range(121, 126);
            }
            else if (pick == 3)
            {
                rewardID = Random.Range(131, 136);
            }
            amount = Random.Range(3, 9);
        }
        // tier stays 0 unless the id is above 300. In this method only the jackpot ids 349, 399
        // and 449 pass that test, so they get tier 3.
        int tier = 0;
        // Only the 1-9 tier produces ids above 1000.
        if (rewardID > 1000)
        {
            rewardID -= 1000;
            // Network.Instantiate creates the "i" prefab on every peer. AllBuffered also stores
            // the RPC, so peers that connect later still receive the setup.
            GameObject drop = (GameObject)Network.Instantiate(Resources.Load("i"), dropPos, Quaternion.identity, 0);
            drop.GetComponent<NetworkView>().RPC("Chip", RPCMode.AllBuffered, new object[] { rewardID });
        }
        else
        {
            if (rewardID > 300)
            {
                tier = 3;
            }
            // The layout is the same one used by the drop methods below: id, quantity, exp, tier,
            // corrupted, three aspects, then three aspect levels.
            int[] itemData = { rewardID, amount, 0, tier, 0, 0, 0, 0, 0, 0, 0 };
            GameObject drop = (GameObject)Network.Instantiate(Resources.Load("i"), dropPos, Quaternion.identity, 0);
            drop.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, new object[] { itemData });
        }
    }
    /// <summary>
    /// Follows the same roll-and-spawn steps as EpicPrize, with different id pools. Here the tier
    /// cut-off is 700 instead of 300.
    /// </summary>
    [RPC]
    void MysteryBox(Vector3 dropPos)
    {

        int roll = Random.Range(0, 100);
        int rewardID = 0;
        int amount = 1;
        dropPos = new Vector3(dropPos.x, dropPos.y, 0);
        if (roll == 0)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter4"), Menuu.soundLevel / 10);
            // Four fixed ids, all above 700, so each of them gets tier 3 later on.
            int pick = Random.Range(0, 4);
            if (pick == 0)
            {
                rewardID = 712;
            }
            else if (pick == 1)
            {
                rewardID = 713;
            }
            else if (pick == 2)
            {
                rewardID = 714;
            }
            else if (pick == 3)
            {
                rewardID = 812;
            }
        }
        else if (roll < 10)
        {
            // Gives 1001 to 1017, which become chips 1 to 17 once 1000 is subtracted.
            rewardID = Random.Range(1001, 1018);
        }
        else if (roll < 25)
        {
            // This tier leaves amount at 1, so one item is given.
            int pick = Random.Range(0, 4);
            if (pick == 0)
            {
                rewardID = Random.Range(101, 106);
            }
            else if (pick == 1)
            {
                rewardID = Random.Range(111, 116);
            }
            else if (pick == 2)
            {
                rewardID = Random.Range(121, 126);
            }
            else if (pick == 3)
            {
                rewardID = Random.Range(131, 136);
            }
        }

        else if (roll < 40)
        {
            rewardID = 52;
            // The upper bound 701 is exclusive, so the amount is 50 to 700.
            amount = Random.Range(50, 701);
        }

        else
        {
            // Draws from ids 1-5, 11-15, 21-25 or 31-35 with a stack of 3 to 7.
            int pick = Random.Range(0, 4);
            if (pick == 0)
            {
                rewardID = Random.Range(1, 6);
            }
            else if (pick == 1)
            {
                rewardID = Random.Range(11, 16);
            }
            else if (pick == 2)
            {
                rewardID = Random.Range(21, 26);
            }
            else if (pick == 3)
            {
                rewardID = Random.Range(31, 36);
            }
            amount = Random.Range(3, 8);
        }
        int tier = 0;
        if (rewardID > 1000)
        {
            rewardID -= 1000;
            GameObject drop = (GameObject)Network.Instantiate(Resources.Load("i"), dropPos, Quaternion.identity, 0);
            drop.GetComponent<NetworkView>().RPC("Chip", RPCMode.AllBuffered, new object[] { rewardID });
        }
        else
        {
            // The 101-135 ids from the 10-24 tier stay below this cut-off, so they keep tier 0.
            if (rewardID > 700)
            {
                tier = 3;
            }
            int[] itemData = { rewardID, amount, 0, tier, 0, 0, 0, 0, 0, 0, 0 };
            GameObject drop = (GameObject)Network.Instantiate(Resources.Load("i"), dropPos, Quaternion.identity, 0);
            drop.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, new object[] { itemData });
        }
    }

    /// <summary>
    /// Grants 0 to 49 experience; 50 is excluded.
    /// </summary>
    void GlobAether()
    {
        AddExp(Random.Range(0, 50));
    }

    /// <summary>
    /// The sound plays on every call. Only a call made while activated[a] is false marks the droid
    /// as active, sends it the aim point and spawns a target marker.
    /// </summary>
    void ActivateDroid(int a)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/droid0"), Menuu.soundLevel / 10);
        if (!activated[a])
        {
            activated[a] = true;
            Vector3 target;
            // The aim point comes from the static controller cursor or from the mouse converted
            // into world space. The marker is placed at z 0 either way.
            if (Menuu.usingController)
            {
                target = new Vector3(ControllerCursor.staticX, ControllerCursor.staticY, 0f);
            }
            else
            {
                target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            droid[a].SendMessage("Activate", target);
            Instantiate(Resources.Load("target"), new Vector3(target.x, target.y, 0), Quaternion.identity);
        }
    }

    /// <summary>
    /// Per-slot debounce: the slot can be triggered again 0.2 s after UseSkill locks it.
    /// </summary>
    IEnumerator SkillInUse(int slot)
    {
        yield return new WaitForSeconds(0.2f);
        skillInUse[slot] = false;
    }

    /// <summary>
    /// Activates the chip in a slot, but only when both the shared skilling flag and that slot's
    /// skillInUse flag are clear.
    /// </summary>
    void UseSkill(int slot)
    {
        int chipID = combatChips[slot];
        if (!skilling && !skillInUse[slot])
        {
            skillInUse[slot] = true;
            // The lock starts before the chip and mana checks, so pressing an empty slot or a slot
            // without enough mana still locks it for 0.2 s.
            StartCoroutine(SkillInUse(slot));

            if (chipID > 0)
            {
                // The "error" clip and the slot animation play on every press of a filled slot,
                // before mana is checked.
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/error"), Menuu.soundLevel / 10);
                int manaCost = GetChipCost(chipID);
                combatChipObj[slot].GetComponent<Animation>().Play();

                // A chip whose cost is 0 or less gets only the sound and animation; no skill
                // fires.
                if (manaCost > 0)
                {
                    if (mana >= manaCost)
                    {
                        // Pressing chip 16 while a ward is active returns here. The slot lock and
                        // animation have already run, but no mana is spent.
                        if (chipID == 16 && warding)
                        {
                            return;
                        }
                        if (chipID == 16)
                        {
                            // Setting the flag here blocks a second ward press at once. The
                            // Warding coroutine started by ActivateCombatChip clears it again.
                            warding = true;
                        }

                        // With augment 18 the cost is a flat 2, but the gate above still needs the
                        // full manaCost in mana.
                        if (Menuu.curAugment != 18)
                        {
                            mana -= manaCost;
                        }
                        else
                        {
                            mana -= 2;
                        }

                        // The text is spawned at the origin and then parented to the camera with a
                        // local offset, so it stays at a fixed spot in view.
                        GameObject skillText = (GameObject)Instantiate(Resources.Load("txtSkill"), new Vector3(0, 0, 0), Quaternion.identity);

                        skillText.transform.parent = Camera.main.transform;
                        skillText.transform.localPosition = new Vector3(-14, 7, 0.35f);
                        skillText.SendMessage("InitSkill", GetChipName(chipID));

                        BARMANA.GetComponent<Animation>().Play();
                        UpdateMana();

                        ActivateCombatChip(chipID);
                        // WaitChip clears skilling after 0.1 s.
                        StartCoroutine(WaitChip());
                    }
                }
            }
        }
    }
    /// <summary>
    /// Spawns the "proj/eye" projectile at the mouse's world position with z 0. It passes final
    /// stat 2 to all peers, unbuffered.
    /// </summary>
    void Atalanta()
    {
        GameObject dProj = (GameObject)Network.Instantiate(Resources.Load("proj/eye"), new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0), Quaternion.identity, 0);
        dProj.GetComponent<NetworkView>().RPC("Set", RPCMode.All, new object[] { GetFinalStat(2) });
    }
    IEnumerator WaitChip()
    {
        yield return new WaitForSeconds(0.1f);
        skilling = false;
    }

    /// <summary>
    /// With item 471 in equippedIDs[0], every chip activation also fires Turret first, so chip 13
    /// fires it twice. Ids without a case below do nothing else.
    /// </summary>
    void ActivateCombatChip(int id)
    {
        if (equippedIDs[0] == 471)
        {
            MenuScript.player.SendMessage("Turret", GetFinalStat(3));
        }

        switch (id)
        {

            case 1:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                // RPCMode.All is not buffered, so this effect reaches only the peers connected at
                // that moment.
                MenuScript.player.GetComponent<NetworkView>().RPC("Swiftness", RPCMode.All);
                break;
            case 8:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                MenuScript.player.GetComponent<NetworkView>().RPC("Photon", RPCMode.All);
                break;
            case 9:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/savage"), Menuu.soundLevel / 10);
                MenuScript.player.GetComponent<NetworkView>().RPC("Savage", RPCMode.All);
                break;
            case 10:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                MenuScript.player.GetComponent<NetworkView>().RPC("TripleS", RPCMode.All);
                break;
            case 11:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                Atalanta();
                break;
            case 12:
                MenuScript.player.SendMessage("Plasma");
                break;
            case 13:
                MenuScript.player.SendMessage("Turret", GetFinalStat(3));
                break;
            case 14:
                MenuScript.player.SendMessage("Blaze");
                break;
            case 15:
                MenuScript.player.SendMessage("Shock");
                break;
            case 16:
                // The same final stat 5 is sent to the peers and also sets the local ward
                // duration. For example, a stat of 10 gives 2 s.
                MenuScript.player.GetComponent<NetworkView>().RPC("Ward", RPCMode.All, GetFinalStat(5));
                StartCoroutine(Warding(GetFinalStat(5)));
                break;
            case 17:
                MenuScript.player.SendMessage("Bubble");
                break;
            case 18:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                MenuScript.player.GetComponent<NetworkView>().RPC("Berserk", RPCMode.All);
                break;
            case 19:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                MenuScript.player.GetComponent<NetworkView>().RPC("Megaslash", RPCMode.All);
                break;
            case 20:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                MenuScript.player.GetComponent<NetworkView>().RPC("Hyper", RPCMode.All);
                break;
            case 21:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                MenuScript.player.GetComponent<NetworkView>().RPC("Trickster", RPCMode.All);
                break;
            case 22:
                // The value passed is three times final stat 3.
                MenuScript.player.SendMessage("Copter", GetFinalStat(3) * 3);
                break;
            case 23:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                MenuScript.player.GetComponent<NetworkView>().RPC("Mechanic", RPCMode.All);
                break;
            case 24:
                MenuScript.player.SendMessage("Inferno");
                break;
            case 25:
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"), Menuu.soundLevel / 10);
                MenuScript.player.GetComponent<NetworkView>().RPC("Enhanced", RPCMode.All);
                break;
            case 26:
                MenuScript.player.GetComponent<NetworkView>().RPC("Augur", RPCMode.All, GetFinalStat(5));
                // Augur uses the same duration rule as the ward, through the Auguring coroutine.
                StartCoroutine(Auguring(GetFinalStat(5)));
                break;
            case 27:
                MenuScript.player.SendMessage("Prism");
                break;
        }
    }

    /// <summary>
    /// Keeps warding true for a * 0.2 s; a = 25 lasts 5 s.
    /// </summary>
    private IEnumerator Warding(int a)
    {
        warding = true;
        yield return new WaitForSeconds(a * 0.2f);
        warding = false;
    }

    /// <summary>
    /// Keeps auguring true for a * 0.2 s. UseSkill has no auguring check, so chip 26 can be pressed
    /// again while it runs.
    /// </summary>
    private IEnumerator Auguring(int a)
    {
        auguring = true;
        yield return new WaitForSeconds(a * 0.2f);
        auguring = false;
    }

    void SavageDash()
    {

    }

    /// <summary>
    /// Returns five ones whatever id is passed.
    /// </summary>
    int[] GetDroidStats(int id)
    {
        return new int[] { 1, 1, 1, 1, 1 };
    }

    /// <summary>
    /// Drops only mod slot 0 at the player's position. The item is copied into the array first, so
    /// the slot can be emptied before the pickup is spawned.
    /// </summary>
    void DropModItems()
    {
        if (modSlot[0].id > 0)
        {
            int[] itemData = new int[] { modSlot[0].id, modSlot[0].q, modSlot[0].exp, modSlot[0].tier, modSlot[0].corrupted, modSlot[0].aspect[0], modSlot[0].aspect[1], modSlot[0].aspect[2], modSlot[0].aspectLvl[0], modSlot[0].aspectLvl[1], modSlot[0].aspectLvl[2] };
            modSlot[0] = EmptyItem();

            GameObject pickup = (GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity, 0);
            pickup.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, new object[] { itemData });
            RefreshSlotMod(0);
        }
    }

    void DropCraftItems()
    {
        // Walks the four craft slots and drops each non-empty one as its own pickup at the
        // player's position.
        for (int i = 0; i < 4; i++)
        {
            if (craft[i].id > 0)
            {
                int[] itemData = new int[] { craft[i].id, craft[i].q, craft[i].exp, craft[i].tier, craft[i].corrupted, craft[i].aspect[0], craft[i].aspect[1], craft[i].aspect[2], craft[i].aspectLvl[0], craft[i].aspectLvl[1], craft[i].aspectLvl[2] };
                craft[i] = EmptyItem();

                GameObject pickup = (GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity, 0);
                pickup.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, new object[] { itemData });
                RefreshSlotCraft(i);
            }
        }
    }

    /// <summary>
    /// Drops the held item at the mouse's world position using the "i2" prefab. A chip is sent by
    /// id alone; any other item is sent as the full eleven-int array.
    /// </summary>
    void DropItem()
    {
        // The held contents are captured in item before holdingItem is replaced with an empty
        // item.
        Item item = holdingItem;
        holdingItem = EmptyItem();
        if (holdingCombatChip)
        {
            Vector3 dropPos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
            GameObject pickup = (GameObject)Network.Instantiate(Resources.Load("i2"), dropPos, Quaternion.identity, 0);
            pickup.GetComponent<NetworkView>().RPC("Chip", RPCMode.AllBuffered, new object[] { item.id });

            droppingItem = false;
            holdingCombatChip = false;
        }
        else
        {
            int[] itemData = new int[] { item.id, item.q, item.exp, item.tier, item.corrupted, item.aspect[0], item.aspect[1], item.aspect[2], item.aspectLvl[0], item.aspectLvl[1], item.aspectLvl[2] };
            Vector3 dropPos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
            GameObject pickup = (GameObject)Network.Instantiate(Resources.Load("i2"), dropPos, Quaternion.identity, 0);
            pickup.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, new object[] { itemData });
            droppingItem = false;
        }
        RefreshHoldingSlot();

    }

    /// <summary>
    /// Overwrites the craft slot with the held item instead of merging with it, then re-runs
    /// CraftCheck on the new grid.
    /// </summary>
    void PlaceItemCraft(int slot)
    {

        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10);
        craft[slot] = holdingItem;
        holdingItem = EmptyItem();
        RefreshSlotCraft(slot);
        RefreshHoldingSlot();
        CraftCheck();
    }
    void PlaceCombatChip(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10);
        // Only the id of the held item is kept; quantity and the other fields are dropped.
        combatChips[slot] = holdingItem.id;
        holdingItem = EmptyItem();
        RefreshCombatChipMenu();
        holdingCombatChip = false;
        RefreshHoldingSlot();
        // HP and mana are recomputed after a chip change.
        UpdateHP();
        UpdateMana();
    }
    void PlaceItemMod(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10);
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/mod2"), Menuu.soundLevel / 10);
        modSlot[slot] = holdingItem;
        holdingItem = EmptyItem();
        RefreshGearMods();
        // The mod wires animate after the gear mods are recalculated.
        modWires.gameObject.SendMessage("Animd");
        RefreshSlotMod(slot);
        RefreshHoldingSlot();
    }
    void PlaceItemStorage(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10);
        // Storage is one flat array with 30 slots per page, so page 2 slot 5 is index 65.
        // RefreshSlotStorage still takes the slot within the page.
        int storageIndex = slot + curStoragePage * 30;
        storage[storageIndex] = holdingItem;
        holdingItem = EmptyItem();
        RefreshSlotStorage(slot);
        RefreshHoldingSlot();
    }
    /// <summary>
    /// Places the whole held stack into an inventory slot. For slots above 35, it then applies the
    /// gear's stats and broadcasts the new appearance.
    /// </summary>
    void PlaceItem(int slot)
    {


        print("asdfasdf " + GameScript.MODS[24]);
        // && binds tighter than ||, so each slot is paired with its own id range. Slot 36 takes
        // 300-599, 37 takes 600-699, 38 takes 700-799 and 39 takes 800-899. Slots 40-41 take
        // 900-999 and 42-44 take 1000-1999. Slots 0-5 refuse 1000-1999 once droidCount reaches 3,
        // and every other slot accepts any id.
        if (slot == 36 && (holdingItem.id < 300 || holdingItem.id > 599) || slot == 37 && (holdingItem.id < 600 || holdingItem.id > 699) || slot == 38 && (holdingItem.id < 700 || holdingItem.id > 799) || slot == 39 && (holdingItem.id < 800 || holdingItem.id > 899) || (slot >= 42 && slot <= 44) && (holdingItem.id < 1000 || holdingItem.id > 1999) || ((slot == 40 || slot == 41) && (holdingItem.id < 900 || holdingItem.id > 999)) || slot < 6 && holdingItem.id >= 1000 && holdingItem.id < 2000 && droidCount >= 3)
        {
            Error(2);
            return;
        }

        if (emblemAgain)
        {
            EmblemForging();
        }

        inventory[slot] = holdingItem;
        holdingItem = EmptyItem();
        RefreshSlot(slot);
        RefreshHoldingSlot();

        // A droid placed in slots 42-44 raises droidCount, republishes the droid list and gets its
        // stats at droid index slot - 42.
        if (inventory[slot].id >= 1000 && slot > 41 && slot < 45 && inventory[slot].id < 2000)
        {
            droidCount++;
            UpdateDroids();
            droid[slot - 42].SendMessage("SetStats", inventory[slot].id);
        }

        if (slot > 35)
        {



            if (slot > 41)
            {
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/placeD"), Menuu.soundLevel / 10);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bling"), Menuu.soundLevel / 10);
            }

            Instantiate(Resources.Load("clickBurst"), new Vector3(invIcon[slot].transform.position.x, invIcon[slot].transform.position.y, 0), Quaternion.identity);
            // In this method only slots 36-39 write to equippedIDs.
            if (slot == 36)
            {
                equippedIDs[0] = inventory[slot].id;
            }
            else if (slot == 37)
            {
                equippedIDs[1] = inventory[slot].id;
            }
            else if (slot == 38)
            {
                equippedIDs[2] = inventory[slot].id;
            }
            else if (slot == 39)
            {
                equippedIDs[3] = inventory[slot].id;
            }


            // For each stat with a base value above 0, the gain is tier*3 + base*level. Tier 2,
            // base 4 and level 3 give 6 + 12 = 18.
            int[] newGearBaseStat = GetGearBaseStats(inventory[slot].id);
            int lvl = GetItemLevel(inventory[slot].exp);

            int i;
            for (i = 0; i < 6; i++)
            {

                if (newGearBaseStat[i] > 0)
                {
                    GEARSTAT[i] += (inventory[slot].tier * 3) + (newGearBaseStat[i] * lvl);
                    txtPlayerStat[i].GetComponent<Animation>().Play();
                }

                for (int v = 0; v < 3; v++)
                {
                    // Aspect values 201-206 map to stats 0-5. For example, aspect 203 adds its
                    // aspect level to GEARSTAT[2].
                    if ((inventory[slot].aspect[v] - 200) == i + 1)
                    {
                        GEARSTAT[i] += inventory[slot].aspectLvl[v];
                        txtPlayerStat[i].GetComponent<Animation>().Play();
                    }


                }

            }

            RefreshStats();

            // The old buffered RPCs are removed before the new one is buffered, so a peer that
            // joins later receives only the latest appearance.
            Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
            MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, new object[] { equippedIDs, 0, dead });
            RefreshMODS();
            UpdateHP();
            UpdateEnergy();
            UpdateMana();
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10);

        }
    }

    void RefreshGearStats(int slot)
    {

    }

    /// <summary>
    /// Rebuilds the three droid ids from inventory slots 42-44. It uses the same remove-then-buffer
    /// order as the appearance update.
    /// </summary>
    void UpdateDroids()
    {
        Network.RemoveRPCs(droidManager.GetComponent<NetworkView>().viewID);

        int[] droidIDs = new int[3];
        for (int i = 0; i < 3; i++)
        {
            droidIDs[i] = inventory[i + 42].id;
        }
        droidManager.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, new object[] { droidIDs });
    }

    /// <summary>
    /// Moves one unit into a craft slot. If the ids match, the count goes up and the other fields
    /// of the held item are ignored. Otherwise the slot is replaced with a one-unit copy of the
    /// held item.
    /// </summary>
    void PlaceOneItemCraft(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK2"), Menuu.soundLevel / 10);
        if (craft[slot].id == holdingItem.id)
        {
            craft[slot].q++;
        }
        else
        {
            craft[slot] = new Item(holdingItem.id, 1, holdingItem.exp, holdingItem.tier, holdingItem.corrupted, holdingItem.aspect, holdingItem.aspectLvl);
        }
        holdingItem.q--;

        RefreshSlotCraft(slot);
        RefreshHoldingSlot();
        CraftCheck();
    }

    void PlaceOneItemStorage(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK2"), Menuu.soundLevel / 10);
        // Uses the same page indexing as PlaceItemStorage: 30 slots per page.
        int storageIndex = slot + 30 * curStoragePage;
        if (storage[storageIndex].id == holdingItem.id)
        {
            storage[storageIndex].q++;
        }
        else
        {
            storage[storageIndex] = new Item(holdingItem.id, 1, holdingItem.exp, holdingItem.tier, holdingItem.corrupted, holdingItem.aspect, holdingItem.aspectLvl);
        }
        holdingItem.q--;
        RefreshSlotStorage(slot);
        RefreshHoldingSlot();
    }

    void PlaceOneItem(int slot)
    {
        // Uses the same slot ranges as PlaceItem, except that slots 0-5 refuse ids 1000-1999
        // whatever droidCount is. A refusal only prints a message.
        if (slot == 36 && (holdingItem.id < 300 || holdingItem.id > 599) || slot == 37 && (holdingItem.id < 600 || holdingItem.id > 699) || slot == 38 && (holdingItem.id < 700 || holdingItem.id > 799) || slot == 39 && (holdingItem.id < 800 || holdingItem.id > 899) || (slot >= 42 && slot <= 44) && (holdingItem.id < 1000 || holdingItem.id > 1999) || ((slot == 40 || slot == 41) && (holdingItem.id < 900 || holdingItem.id > 999)) || slot < 6 && holdingItem.id >= 1000 && holdingItem.id < 2000)
        {
            print("CANNOT PUT THAT THERE!");
            return;
        }
        print("PLACING ONE ITEM");
        if (emblemAgain)
        {
            EmblemForging();
        }
        // Stacking compares only the id, so tier, exp and aspect differences are merged into the
        // existing stack.
        if (inventory[slot].id == holdingItem.id)
        {
            inventory[slot].q++;
        }
        else
        {
            inventory[slot] = new Item(holdingItem.id, 1, holdingItem.exp, holdingItem.tier, holdingItem.corrupted, holdingItem.aspect, holdingItem.aspectLvl);
        }
        holdingItem.q--;
        print("holding Item " + holdingItem.id + " x" + holdingItem.q);
        RefreshSlot(slot);
        RefreshHoldingSlot();
        print("holding Item " + holdingItem.id + " x" + holdingItem.q);
        // Unlike PlaceItem, this also writes slots 40 and 41 into equippedIDs[4] and [5].
        if (slot > 35)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bling"), Menuu.soundLevel / 10);
            if (slot == 36)
            {
                equippedIDs[0] = inventory[slot].id;
            }
            else if (slot == 37)
            {
                equippedIDs[1] = inventory[slot].id;
            }
            else if (slot == 38)
            {
                equippedIDs[2] = inventory[slot].id;
            }
            else if (slot == 39)
            {
                equippedIDs[3] = inventory[slot].id;
            }
            else if (slot == 40)
            {
                equippedIDs[4] = inventory[slot].id;
            }
            else if (slot == 41)
            {
                equippedIDs[5] = inventory[slot].id;
            }


            int[] newGearBaseStat = GetGearBaseStats(inventory[slot].id);
            int lvl = GetItemLevel(inventory[slot].exp);

            int i;
            for (i = 0; i < 6; i++)
            {

                // Only a new stack of one adds the item's stats, aspects included as in PlaceItem;
                // a unit added to a stack only raises the count.
                if (newGearBaseStat[i] > 0 && inventory[slot].q == 1)
                {
                    GEARSTAT[i] += (inventory[slot].tier * 3) + (newGearBaseStat[i] * lvl);
                    txtPlayerStat[i].GetComponent<Animation>().Play();
                }

                for (int v = 0; v < 3; v++)
                {
                    if ((inventory[slot].aspect[v] - 200) == i + 1 && inventory[slot].q == 1)
                    {
                        GEARSTAT[i] += inventory[slot].aspectLvl[v];
                        txtPlayerStat[i].GetComponent<Animation>().Play();
                    }
                }
            }

            RefreshStats();
            // Only the stats and the appearance are refreshed here. Mods, HP, energy and mana are
            // not updated as they are in PlaceItem.
            Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
            MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, new object[] { equippedIDs, 0, dead });
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK2"), Menuu.soundLevel / 10);
        }
    }

    /// <summary>
    /// Picks up the whole craft stack into holdingItem and resets craftValue before CraftCheck runs
    /// on the emptied slot.
    /// </summary>
    void SelectItemCraft(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10);
        craftValue = 0;
        holdingItem = craft[slot];
        craft[slot] = EmptyItem();
        RefreshSlotCraft(slot);
        RefreshHoldingSlot();
        CraftCheck();
    }
    /// <summary>
    /// Does nothing while exitingcombatmode is set. Otherwise it holds the chip by id alone and
    /// sets holdingCombatChip, which DropItem and PlaceCombatChip read and clear.
    /// </summary>
    void SelectCombatChip(int slot)
    {
        if (!exitingcombatmode)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10);
            holdingItem = EmptyItem();
            holdingCombatChip = true;
            holdingItem.id = combatChips[slot];
            combatChips[slotID] = 0;
            RefreshCombatChipMenu();
            RefreshHoldingSlot();
            UpdateHP();
            UpdateMana();
        }
    }
}
