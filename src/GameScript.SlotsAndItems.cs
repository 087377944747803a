/*
 * Opens the inventory side menus (ultimate forge, prism, trasher, storage) and toggles the prism,
 * trash and emblem forging cursor modes. It also moves the player between the ship and an
 * instance, adds picked-up items and combat chips to their arrays, spawns dropped items over the
 * network and levels equipped gear. Slot contents live in parallel arrays such as inventory,
 * storage, craft and gatherStorage, and each one is redrawn by a matching RefreshSlot method that
 * loads its icon and tier backing from Resources. Item ids from 300 to 1999 are treated as gear
 * with a tier backing, and all other ids stack up to 9999.
 */
using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour
{
    public void UltimateForge()
    {

        // Each opener starts RefreshExpBar, plays the open sound scaled by Menuu.soundLevel / 10
        // (a level of 5 gives volume 0.5), and sets inventoryOpen so the main inventory shows next
        // to the chosen menu.
        StartCoroutine(RefreshExpBar());
        // craftType 2 selects this forge's mode; the craft bar is reset to zero width before the
        // crafting coroutine starts.
        craftType = 2;
        barCraft.GetComponent<Renderer>().material = (Material)Resources.Load("mat/barUlt");
        txtCraftName[0].text = "Ultimate Forge";
        txtCraftName[1].text = txtCraftName[0].text;
        txtCraftTip[0].text = "Combine a Lv.10 piece of Gear with any Prism.";
        txtCraftTip[1].text = txtCraftTip[0].text;
        menuCraftObj.GetComponent<Renderer>().material = (Material)Resources.Load("mat/menuUltimate");
        craftValue = 0;
        barCraft.transform.localScale = new Vector3(0, 0.6f, 1);
        // crafting is set before StartCoroutine, because StartCoroutine runs Crafting up to its
        // first yield at once, so the flag is already true on that first step.
        crafting = true;
        StartCoroutine(Crafting());
        menuCraft.SetActive(true);
        // CraftCheck runs after the menu is active, so it sees the fresh craftValue and craftType.
        CraftCheck();
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel / 10.0f);
        inventoryMain.SetActive(true);
        inventoryOpen = true;

    }

    public void Prism()
    {

        StartCoroutine(RefreshExpBar());
        menuPrism.SetActive(true);
        // The button animation is stopped when the menu opens; Prismer starts it again while prism
        // mode is on.
        bbPrism.GetComponent<Animation>().Stop();

        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel / 10.0f);
        inventoryMain.SetActive(true);
        inventoryOpen = true;

    }
    public void Trash()
    {

        StartCoroutine(RefreshExpBar());
        menuTrasher.SetActive(true);
        bbTrasher.GetComponent<Animation>().Stop();

        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel / 10.0f);
        inventoryMain.SetActive(true);
        inventoryOpen = true;

    }
    /// <summary>
    /// Toggles prism mode: when on, the button animates, the custom prism cursor replaces the
    /// system cursor and loopBox plays loop 1; a second call undoes each of these steps and sends
    /// Cease.
    /// </summary>
    private void Prismer()
    {

        if (!prisming)
        {
            prisming = true;
            bbPrism.GetComponent<Animation>().Play();
            cursorPrism.SetActive(true);

            Cursor.visible = false;
            loopBox.gameObject.SendMessage("PlayLoops", 1);
        }
        else
        {
            prisming = false;
            bbPrism.GetComponent<Animation>().Stop();
            cursorPrism.SetActive(false);
            Cursor.visible = true;
            loopBox.SendMessage("Cease");
        }
    }
    /// <summary>
    /// Same toggle pattern as Prismer, driven by the trashing flag and the trasher cursor.
    /// </summary>
    private void Trasher()
    {

        if (!trashing)
        {
            trashing = true;
            bbTrasher.GetComponent<Animation>().Play();
            cursorTrasher.SetActive(true);
            Cursor.visible = false;
            loopBox.gameObject.SendMessage("PlayLoops", 1);
        }
        else
        {
            trashing = false;
            bbTrasher.GetComponent<Animation>().Stop();
            cursorTrasher.SetActive(false);
            Cursor.visible = true;
            loopBox.SendMessage("Cease");
        }
    }
    /// <summary>
    /// Same toggle pattern as Prismer, driven by the emblemForging flag and the emblem forge
    /// cursor.
    /// </summary>
    private void EmblemForging()
    {

        if (!emblemForging)
        {
            emblemForging = true;
            bbEmblem.GetComponent<Animation>().Play();
            cursorEmblemForge.SetActive(true);
            Cursor.visible = false;
            loopBox.gameObject.SendMessage("PlayLoops", 1);
        }
        else
        {
            emblemForging = false;
            bbEmblem.GetComponent<Animation>().Stop();
            cursorEmblemForge.SetActive(false);
            Cursor.visible = true;
            loopBox.SendMessage("Cease");
        }
    }

    public void Storage()
    {

        // Storage always opens on page 0; RefreshStoragePage also moves the page highlight onto
        // that page's button.
        curStoragePage = 0;
        StartCoroutine(RefreshStoragePage(curStoragePage));
        StartCoroutine(RefreshExpBar());
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel / 10.0f);
        inventoryMain.SetActive(true);
        menuStorage.SetActive(true);
        inventoryOpen = true;

        // Twelve page buttons: the renderer is hidden on every button up to storageLevel and shown
        // on the rest, so storageLevel 3 hides buttons 0 to 3.
        for (int i = 0; i < 12; i++)
        {
            if (i <= storageLevel)
            {
                storageButton[i].GetComponent<Renderer>().enabled = false;
            }
            else
            {
                storageButton[i].GetComponent<Renderer>().enabled = true;
            }
        }


        // The cost is fetched for the current level even at level 11, where the label shows "Max
        // Lvl" in its place.
        int cost = GetStorageUpgradeCost(storageLevel);
        if (storageLevel == 11)
        {
            txtStorageCost[0].text = "Max Lvl";
            txtStorageCost[1].text = "Max Lvl";
        }
        else
        {
            txtStorageCost[0].text = "" + cost;
            txtStorageCost[1].text = "" + cost;
        }
    }
    /// <summary>
    /// Redraws the 30 visible storage cells for one page; cell i reads storage[i + page * 30], so
    /// page 2 cell 5 shows storage[65].
    /// </summary>
    private IEnumerator RefreshStoragePage(int page)
    {

        // Only x and y come from the page button; z keeps the highlight's own depth so it stays
        // drawn in its layer.
        storageSelect.transform.position = new Vector3(storageButton[page].transform.position.x, storageButton[page].transform.position.y, storageSelect.transform.position.z);

        for (int i = 0; i < 30; i++)
        {

            int storageIndex = i + page * 30;
            storageIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + storage[storageIndex].id);
            AnimIcon aIcon = (AnimIcon)storageIconBack[i].GetComponent("AnimIcon");
            // Ids below 300 or from 2000 up get no tier backing; gear ids get the "iBack" material
            // for their tier, and tier 3 alone sets the animated backing.
            if (storage[storageIndex].id < 300 || storage[storageIndex].id >= 2000)
            {
                storageIconBack[i].SetActive(false);
                aIcon.anim = 0;
            }
            else
            {
                storageIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + storage[storageIndex].tier);

                if (storage[storageIndex].tier == 3)
                {
                    aIcon.anim = 1;
                }
                else
                {
                    aIcon.anim = 0;
                }

                storageIconBack[i].SetActive(true);
            }
            // A count is shown only for stacks above 1 with a real id, so single items and empty
            // cells show no number.
            if (storage[storageIndex].q > 1 && storage[storageIndex].id > 0)
            {
                txtQStorage[i].text = "" + storage[storageIndex].q;
            }
            else
            {
                txtQStorage[i].text = string.Empty;
            }
        }

        // All the work happens before this single yield, so the whole page is redrawn in the same
        // frame the coroutine starts.
        yield return null;

    }

    /// <summary>
    /// Destination 99 means the ship; any other value counts as entering an instance and runs
    /// CheckObjectives first.
    /// </summary>
    public void TeleportPlayer(int destination)
    {

        if (destination == 99)
        {
            inInstance = false;
            MenuScript.player.SendMessage("Initialize");
            StartCoroutine(Teleport(destination));
        }
        else
        {
            CheckObjectives();
            inInstance = true;
            MenuScript.player.SendMessage("Initialize");
            StartCoroutine(Teleport(destination));
        }
        // This runs after Teleport's first stretch, which executes at once up to its
        // WaitForSeconds, so the per-biome choice here overrides the particles that Teleport
        // switched off.
        ParticleEffects();

    }
    /// <summary>
    /// Only the particle object whose index equals SpawnerScript.curBiome stays active; if curBiome
    /// is not a valid index, all of them are switched off.
    /// </summary>
    private void ParticleEffects()
    {

        for (int i = 0; i < particles.Length; i++)
        {
            if (i == SpawnerScript.curBiome)
            {
                particles[i].SetActive(true);
            }
            else
            {
                particles[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Refills energy and deactivates droids, places the player at the ship spawn or the instance
    /// entry, snaps the camera's x to the player, then waits 1.5 s before broadcasting the Beam RPC
    /// to every peer.
    /// </summary>
    private IEnumerator Teleport(int destination)
    {

        print("Teleport()");
        if (MenuScript.player)
        {
            energy = maxenergy;
            UpdateEnergy();
            DeactivateDroids();

            if (destination == 99)
            {
                inShip = true;
                // Random.Range with ints excludes its upper bound, so the offset is -4..4 tenths,
                // a spread of -0.4 to 0.4 around spawnPos.x.
                MenuScript.player.transform.position = new Vector3(spawnPos.x + Random.Range(-4, 5) * 0.1f, spawnPos.y, 0);
                // Only the server (the host) gets the build prompt while on the ship.
                if (Network.isServer)
                {
                    txtBuild.SetActive(true);
                }
                else
                {
                    txtBuild.SetActive(false);
                }
                // Only the first three particle objects are switched off here.
                for (int i = 0; i < 3; i++)
                {
                    particles[i].SetActive(false);
                }

                MenuScript.player.SendMessage("Initialize");
                nextBiome = 0;
            }
            else
            {
                inShip = false;
                // Integer Random.Range(-5, 5) yields -5..4, so x lands between 241 and 242.8.
                MenuScript.player.transform.position = new Vector3(242f + Random.Range(-5, 5) * 0.2f, -2f, 0);
                txtBuild.SetActive(false);
                if (Network.isServer)
                {
                    // Only the server rolls a random event, and never in biomes 8, 9 or 12.
                    if (SpawnerScript.curBiome != 8 && SpawnerScript.curBiome != 9 && SpawnerScript.curBiome != 12)
                    {
                        RandomEvent();
                    }

                }
                MenuScript.player.SendMessage("Initialize");
            }

            Camera.main.transform.position = new Vector3(MenuScript.player.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
            // The Beam RPC goes out only after this delay, once the position and camera changes
            // have taken effect.
            yield return new WaitForSeconds(1.5f);
            MenuScript.player.GetComponent<NetworkView>().RPC("Beam", RPCMode.All, 1);

        }
        else
        {
            print("no player");
        }
        // The camera rotation is reset whether or not a player exists.
        Camera.main.transform.eulerAngles = new Vector3(0, 0, 0);


    }

    /// <summary>
    /// Clears all six activated flags; DontRequireReceiver keeps droids without a Deactivate
    /// handler from raising an error.
    /// </summary>
    private void DeactivateDroids()
    {

        for (int i = 0; i < 6; i++)
        {
            activated[i] = false;
            if (droid[i].gameObject)
            {
                droid[i].SendMessage("Deactivate", SendMessageOptions.DontRequireReceiver);
            }
        }

    }
    /// <summary>
    /// Caches the player's "DM" child and the six "droid0".."droid5" children, then configures
    /// droids from the equipped droid items.
    /// </summary>
    public void InitializeDroids()
    {

        droidManager = MenuScript.player.transform.FindChild("DM").gameObject;

        if (MenuScript.player)
        {

            for (int i = 0; i < 6; i++)
            {
                droid[i] = MenuScript.player.transform.FindChild("droid" + i).gameObject;
            }

            // UpdateDroids runs after the droid array is filled, so it works on this player's
            // droid objects.
            UpdateDroids();

            // droidsystem
            for (int i = 42; i < 45; i++)
            {
                // Equipment slots 42 to 44 map to droids 0 to 2 via i - 42; only ids 1000-1999 are
                // sent as stats, so slot 43 holding id 1500 configures droid 1.
                if (inventory[i].id >= 1000 && inventory[i].id < 2000)
                {
                    droid[i - 42].SendMessage("SetStats", inventory[i].id);
                }
            }


        }

    }

    public void PickUpItem(GameObject g)
    {
        // The pickup object is handed this game object so that it knows where to send its reply.
        g.SendMessage("Request", this.gameObject);
    }



    /// <summary>
    /// Redraws one crafting slot; a quantity of zero or less first resets the slot to EmptyItem, so
    /// the icon then shows the empty item's id.
    /// </summary>
    private void RefreshSlotCraft(int i)
    {

        if (craft[i].q > 0)
        {

        }
        else
        {
            craft[i] = EmptyItem();
        }

        craftIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + craft[i].id);
        AnimIcon aIcon = (AnimIcon)craftIconBack[i].GetComponent("AnimIcon");
        if (craft[i].id < 300 || craft[i].id >= 2000)
        {
            craftIconBack[i].SetActive(false);
            aIcon.anim = 0;
        }
        else
        {
            craftIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + craft[i].tier);
            print("inviconback tier " + craft[i].tier);
            if (craft[i].tier == 3)
            {
                aIcon.anim = 1;
            }
            else
            {
                aIcon.anim = 0;
            }
            craftIconBack[i].SetActive(true);
        }
        // A count appears only for stacks above 1.
        if (craft[i].q > 1)
        {
            txtQCraft[i].text = "" + craft[i].q;
        }
        else
        {
            txtQCraft[i].text = string.Empty;
        }



    }
    /// <summary>
    /// Redraws one mod slot using the same tier-backing rule as the other slots.
    /// </summary>
    private void RefreshSlotMod(int i)
    {

        modIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + modSlot[i].id);
        AnimIcon aIcon = (AnimIcon)modIconBack[i].GetComponent("AnimIcon");
        if (modSlot[i].id < 300 || modSlot[i].id >= 2000)
        {
            modIconBack[i].SetActive(false);
            aIcon.anim = 0;
        }
        else
        {
            modIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + modSlot[i].tier);
            if (modSlot[i].tier == 3)
            {
                aIcon.anim = 1;
            }
            else
            {
                aIcon.anim = 0;
            }
            modIconBack[i].SetActive(true);
        }
        txtQStorage[i].text = string.Empty;


    }



    /// <summary>
    /// Redraws one storage cell on the current page; cell i maps to storage[i + curStoragePage *
    /// 30], matching RefreshStoragePage.
    /// </summary>
    private void RefreshSlotStorage(int i)
    {

        int storageIndex = i + curStoragePage * 30;
        storageIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + storage[storageIndex].id);
        AnimIcon aIcon = (AnimIcon)storageIconBack[i].GetComponent("AnimIcon");
        if (storage[storageIndex].id < 300 || storage[storageIndex].id >= 2000)
        {
            storageIconBack[i].SetActive(false);
            aIcon.anim = 0;
        }
        else
        {
            print("inviconback tier " + inventory[i].tier);
            storageIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + storage[storageIndex].tier);
            if (storage[storageIndex].tier == 3)
            {
                aIcon.anim = 1;
            }
            else
            {
                aIcon.anim = 0;
            }
            storageIconBack[i].SetActive(true);
        }
        if (storage[storageIndex].q > 1)
        {
            txtQStorage[i].text = "" + storage[storageIndex].q;
        }
        else
        {
            txtQStorage[i].text = string.Empty;
        }

    }

    /// <summary>
    /// Redraws one inventory slot; a quantity of zero or less first resets the slot to EmptyItem
    /// and hides its backing.
    /// </summary>
    private void RefreshSlot(int i)
    {

        if (inventory[i].q > 0)
        {
            invIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + inventory[i].id);
            AnimIcon aIcon = (AnimIcon)invIconBack[i].GetComponent("AnimIcon");
            if (inventory[i].id < 300 || inventory[i].id >= 2000)
            {
                invIconBack[i].SetActive(false);
                aIcon.anim = 0;
            }
            else
            {
                invIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + inventory[i].tier);
                if (inventory[i].tier == 3)
                {
                    aIcon.anim = 1;
                }
                else
                {
                    aIcon.anim = 0;
                }
                invIconBack[i].SetActive(true);
            }

            // Only bag slots below 36 have quantity labels; equipment slots from 36 up never touch
            // txtQ.
            if (i < 36)
            {
                if (inventory[i].q > 1)
                {
                    txtQ[i].text = "" + inventory[i].q;
                }
                else
                {
                    txtQ[i].text = string.Empty;
                }
            }
        }
        else
        {
            inventory[i] = EmptyItem();
            invIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + inventory[i].id);
            invIconBack[i].SetActive(false);
        }

        if (i < 36)
        {
            if (inventory[i].q > 1)
            {
                txtQ[i].text = "" + inventory[i].q;
            }
            else
            {
                txtQ[i].text = string.Empty;
            }
        }

    }

    /// <summary>
    /// Redraws the item carried on the cursor; a held combat chip uses the "cc/cc" icon set with no
    /// backing or count.
    /// </summary>
    private void RefreshHoldingSlot()
    {

        if (holdingCombatChip)
        {
            // A chip id of zero or less hides the holder and clears holdingCombatChip, which
            // returns later refreshes to the item branch.
            if (holdingItem.id > 0)
            {
                holdingItemIcon.GetComponent<Renderer>().material = (Material)Resources.Load("cc/cc" + holdingItem.id);
                holdingItemBack.SetActive(false);
                holdingItemTxt.text = string.Empty;
                holdingItemObj.SetActive(true);
            }
            else
            {
                holdingItemObj.SetActive(false);
                holdingCombatChip = false;
            }
        }
        else
        {
            if (holdingItem.id != 0)
            {
                // A held item with a quantity of zero or less is replaced by EmptyItem and hidden.
                if (holdingItem.q > 0)
                {
                    holdingItemIcon.GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + holdingItem.id);
                    AnimIcon aIcon = (AnimIcon)holdingItemBack.GetComponent("AnimIcon");
                    if (holdingItem.id < 300 || holdingItem.id >= 2000)
                    {
                        holdingItemBack.SetActive(false);
                        aIcon.anim = 0;
                    }
                    else
                    {
                        holdingItemBack.GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + holdingItem.tier);
                        if (holdingItem.tier == 3)
                        {
                            aIcon.anim = 1;
                        }
                        else
                        {
                            aIcon.anim = 0;
                        }
                        holdingItemBack.SetActive(true);
                    }

                    if (holdingItem.q > 1)
                    {
                        holdingItemTxt.text = "" + holdingItem.q;
                    }
                    else
                    {
                        holdingItemTxt.text = string.Empty;
                    }
                    holdingItemObj.SetActive(true);
                }
                else
                {
                    holdingItem = EmptyItem();
                    holdingItemObj.SetActive(false);
                }
            }
            else
            {
                holdingItemObj.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Redraws one of the nine gather storage cells with the shared tier-backing and count rules.
    /// </summary>
    private void RefreshSlotGather(int i)
    {


        gatherStorageIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + gatherStorage[i].id);
        AnimIcon aIcon = (AnimIcon)gatherStorageIconBack[i].GetComponent("AnimIcon");
        if (gatherStorage[i].id < 300 || gatherStorage[i].id >= 2000)
        {
            gatherStorageIconBack[i].SetActive(false);
            aIcon.anim = 0;
        }
        else
        {
            gatherStorageIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + gatherStorage[i].tier);
            if (gatherStorage[i].tier == 3)
            {
                aIcon.anim = 1;
            }
            else
            {
                aIcon.anim = 0;
            }
            gatherStorageIconBack[i].SetActive(true);
        }
        if (gatherStorage[i].q > 1)
        {
            txtQgatherStorage[i].text = "" + gatherStorage[i].q;
        }
        else
        {
            txtQgatherStorage[i].text = string.Empty;
        }

    }
    /// <summary>
    /// It contains no yield, so it runs entirely when called and returns null; it adds exactly one
    /// unit of id.
    /// </summary>
    public IEnumerator AddItemGather(int id)
    {

        Item item = new Item(id, 1, 0, 0, 0, new int[3], new int[3]);
        int i = 0;
        bool complete = false;

        // Only stackable ids (below 300 or from 2000 up) are merged, into the first matching stack
        // under 9999; gear always takes a new cell.
        if (id < 300 || id >= 2000)
        {
            for (i = 0; i < 9; i++)
            {
                if (gatherStorage[i].id == id && gatherStorage[i].q < 9999)
                {
                    gatherStorage[i].q++;
                    if (menuGather.activeSelf)
                    {
                        RefreshSlotGather(i);
                    }
                    complete = true;
                    break;
                }

            }
        }
        // Without a matching stack, the first cell with id 0 receives the item; if all nine are
        // full, the unit is not stored.
        if (!complete)
        {
            for (i = 0; i < 9; i++)
            {
                if (gatherStorage[i].id == 0)
                {
                    gatherStorage[i] = item;
                    if (menuGather.activeSelf)
                    {
                        RefreshSlotGather(i);
                    }
                    break;
                }

            }
        }


        // Cells are redrawn only while the gather menu is visible; otherwise the data changes
        // without any redraw.
        if (menuGather.activeSelf)
        {
            RefreshGatherStorage();
        }
        return null;

    }

    /// <summary>
    /// Puts the chip in the first free combatChips entry (value 0) out of 38 and tells the pickup
    /// whether it was taken.
    /// </summary>
    public void AddChip(PackageChip p)
    {


        int i;

        bool complete = false;
        for (i = 0; i < 38; i++)
        {
            if (combatChips[i] == 0)
            {
                combatChips[i] = p.id;
                RefreshCombatBar();
                complete = true;
                break;
            }
        }
        if (complete)
        {

            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/pickup"), Menuu.soundLevel / 10.0f);
            Vector3 myPos = MenuScript.player.transform.position;
            GameObject gText = (GameObject)Instantiate(Resources.Load("txtGet"), new Vector3(myPos.x, myPos.y + 1.0f, -3.2f), Quaternion.identity);
            gText.SendMessage("InitChip", GetChipName(p.id));
            // The host replies with a local SendMessage; a client replies through an RPC to the
            // server, which owns the pickup.
            if (Network.isServer)
            {
                p.obj.SendMessage("FinalReply", complete);
            }
            else
            {
                p.obj.GetComponent<NetworkView>().RPC("FinalReply", RPCMode.Server, complete);
            }
            UpdateHP();
            UpdateMana();

        }
        else
        {
            if (Network.isServer)
            {
                p.obj.SendMessage("FinalReply", false);
            }
            else
            {
                p.obj.GetComponent<NetworkView>().RPC("FinalReply", RPCMode.Server, false);
            }
        }

    }
    /// <summary>
    /// Same placement as AddChip, but the reply is always a local SendMessage, and it is sent only
    /// when a free entry was found.
    /// </summary>
    public void AddChip2(PackageChip p)
    {


        int i;

        bool complete = false;
        for (i = 0; i < 38; i++)
        {
            if (combatChips[i] == 0)
            {
                combatChips[i] = p.id;
                RefreshCombatBar();
                complete = true;
                break;
            }
        }
        if (complete)
        {

            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/pickup"), Menuu.soundLevel / 10.0f);
            Vector3 myPos = MenuScript.player.transform.position;
            GameObject gText = (GameObject)Instantiate(Resources.Load("txtGet"), new Vector3(myPos.x, myPos.y + 1.0f, -3.2f), Quaternion.identity);
            gText.SendMessage("InitChip", GetChipName(p.id));
            p.obj.SendMessage("FinalReply", complete);

            UpdateHP();
            UpdateMana();

        }

    }
    /// <summary>
    /// It contains no yield, so it runs entirely when called and returns null, which is why the
    /// overflow call below takes effect without StartCoroutine.
    /// </summary>
    public IEnumerator AddItem(Package package)
    {


        int i = 0;
        bool complete = false;
        bool pickedUp = false;
        bool locally = package.localItem;
        // A quantity of 0 is treated as one unit.
        if (package.item.q == 0)
        {
            package.item.q = 1;
        }
        // Stackable ids merge into the first stack in bag slots 0-35 with the same id that is
        // under 9999.
        if (package.item.id < 300 || package.item.id >= 2000)
        {
            for (i = 0; i < 36; i++)
            {
                if (inventory[i].id == package.item.id && inventory[i].q < 9999)
                {
                    inventory[i].q += package.item.q;
                    // The excess is re-added as a new package; for example 9990 + 20 gives 10010,
                    // the slot is capped at 9999 and 10 go through AddItem again, which may open
                    // another slot.
                    if (inventory[i].q > 9999)
                    {
                        int overflow = inventory[i].q - 9999;
                        Item overflowItem = new Item(package.item.id, overflow, 0, 0, 0, new int[3], new int[3]);
                        inventory[i].q = 9999;
                        Package overflowPackage = new Package(overflowItem, package.obj, locally);
                        AddItem(overflowPackage);


                    }
                    RefreshSlot(i);
                    pickedUp = true;
                    complete = true;
                    break;
                }

            }
        }
        // Ids 1000-1999 skip bag slots 0-5 and are placed from slot 6 on.
        int startSlot = 0;
        if (package.item.id >= 1000 && package.item.id < 2000)
        {
            startSlot = 6;

        }
        // Reached when nothing was merged; the first slot with id 0 receives the whole package
        // item.
        if (!complete)
        {
            for (i = startSlot; i < 36; i++)
            {
                if (inventory[i].id == 0)
                {
                    inventory[i] = package.item;
                    RefreshSlot(i);
                    pickedUp = true;
                    break;
                }

            }
        }
        if (pickedUp)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/pickup"), Menuu.soundLevel / 10.0f);
            // get item
            Vector3 myPos = MenuScript.player.transform.position;
            // The floating text shows the package's full quantity, even when part of it overflowed
            // into another stack.
            GameObject gText = (GameObject)Instantiate(Resources.Load("txtGet"), new Vector3(myPos.x, myPos.y + 1.0f, -3.2f), Quaternion.identity);
            Package1 p1 = new Package1(GetItemName(package.item.id), package.item.q);
            gText.SendMessage("Init", p1);
        }
        // Local pickups are answered with SendMessage; networked ones go through the server,
        // either directly on the host or by RPC from a client.
        if (locally)
        {
            package.obj.SendMessage("FinalReply", pickedUp);
        }
        else
        {
            if (Network.isServer)
            {
                package.obj.SendMessage("FinalReply", pickedUp);
            }
            else
            {
                package.obj.GetComponent<NetworkView>().RPC("FinalReply", RPCMode.Server, pickedUp);
            }
        }

        return null;

    }

    /// <summary>
    /// Flattens a one-unit item into 11 ints (id, q, exp, tier, corrupted, three aspects, three
    /// aspect levels) so it can travel in an RPC.
    /// </summary>
    public void SpawnDroppedItem(int id, Vector3 pos)
    {

        Item item = new Item(id, 1, 0, 0, 0, new int[3], new int[3]);
        int[] itemCode = new int[] { item.id, item.q, item.exp, item.tier, item.corrupted, item.aspect[0], item.aspect[1], item.aspect[2], item.aspectLvl[0], item.aspectLvl[1], item.aspectLvl[2] };
        // Only the server creates networked objects; a client asks the server to do it via
        // SpawnItem.
        if (Network.isServer)
        {
            GameObject gObj = (GameObject)Network.Instantiate(Resources.Load("i"), pos, Quaternion.identity, 0);
            // AllBuffered keeps the Init call so that peers joining later also set up the dropped
            // item.
            gObj.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, itemCode);
        }
        else
        {
            GetComponent<NetworkView>().RPC("SpawnItem", RPCMode.Server, itemCode, pos);
        }

    }
    /// <summary>
    /// Runs on the server at a client's request and performs the same spawn and buffered Init as
    /// the server branch above.
    /// </summary>
    [RPC]
    private void SpawnItem(int[] itemCode, Vector3 pos)
    {


        GameObject gObj = (GameObject)Network.Instantiate(Resources.Load("i"), pos, Quaternion.identity, 0);
        gObj.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, itemCode);





    }

    private void StartWipe()
    {
        StartCoroutine(Wipe());
    }
    /// <summary>
    /// The wiper appears 0.2 s after the call and is switched off 0.5 s later.
    /// </summary>
    private IEnumerator Wipe()
    {

        yield return new WaitForSeconds(0.2f);
        itemWiper.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        itemWiper.SetActive(false);

    }

    /// <summary>
    /// a[0] is an equipment index counted from slot 36 and a[1] is the experience gained; every
    /// level gained adds that gear's positive base stats once to GEARSTAT.
    /// </summary>
    private void EXPGEAR(int[] a)
    {

        int slot = a[0];
        int expGain = a[1];

        slot += 36;

        int prevLevel = GetItemLevel(inventory[slot].exp);
        print("EXPGEAR() COUNTER:" + slot + " value:" + expGain);
        int prevRingLevel = 0;
        // Index 40 also feeds slot 41 when it is occupied; its old level is read before any
        // experience is added.
        if (slot == 40 && inventory[slot + 1].id != 0)
        {
            prevRingLevel = GetItemLevel(inventory[slot + 1].exp);
        }
        if (inventory[slot].id != 0)
        {
            inventory[slot].exp += expGain;
            int lvl = GetItemLevel(inventory[slot].exp);
            // The level gap can exceed 1; with a base stat of 3 and two levels gained, that
            // GEARSTAT entry rises by 6.
            int levelsGained = lvl - prevLevel;
            if (levelsGained > 0)
            {
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel / 10.0f);

                int[] stats = GetGearBaseStats(inventory[slot].id);
                for (int i = 0; i < 6; i++)
                {
                    if (stats[i] > 0)
                    {
                        GEARSTAT[i] += levelsGained * stats[i];
                    }
                }
            }
        }
        if (slot == 40 && inventory[slot + 1].id != 0)
        {
            print("second ring!");
            inventory[slot + 1].exp += expGain;
            int lvl = GetItemLevel(inventory[slot + 1].exp);
            int levelsGained = lvl - prevRingLevel;
            if (levelsGained > 0)
            {
                int[] stats = GetGearBaseStats(inventory[slot + 1].id);
                for (int i = 0; i < 6; i++)
                {
                    if (stats[i] > 0)
                    {
                        GEARSTAT[i] += levelsGained * stats[i];
                    }
                }
            }
        }


        // droidsystem
        if (inventory[42].id != 0)
        {
            prevLevel = GetItemLevel(inventory[42].exp);
            inventory[42].exp += expGain;
            int lvl = GetItemLevel(inventory[42].exp);
            int levelsGained = lvl - prevLevel;
            if (levelsGained > 0)
            {
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel / 10.0f);

                int[] stats = GetGearBaseStats(inventory[42].id);
                for (int i = 0; i < 6; i++)
                {
                    if (stats[i] > 0)
                    {
                        GEARSTAT[i] += levelsGained * stats[i];
                    }
                }
            }

        }

        if (inventory[43].id != 0)
        {
            prevLevel = GetItemLevel(inventory[43].exp);
            inventory[43].exp += expGain;
            int lvl = GetItemLevel(inventory[43].exp);
            int levelsGained = lvl - prevLevel;
            if (levelsGained > 0)
            {
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel / 10.0f);

                int[] stats = GetGearBaseStats(inventory[43].id);
                for (int i = 0; i < 6; i++)
                {
                    if (stats[i] > 0)
                    {
                        GEARSTAT[i] += levelsGained * stats[i];
                    }
                }
            }

        }

        if (inventory[44].id != 0)
        {
            prevLevel = GetItemLevel(inventory[44].exp);
            inventory[44].exp += expGain;
            int lvl = GetItemLevel(inventory[44].exp);
            int levelsGained = lvl - prevLevel;
            if (levelsGained > 0)
            {
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel / 10.0f);

                int[] stats = GetGearBaseStats(inventory[44].id);
                for (int i = 0; i < 6; i++)
                {
                    if (stats[i] > 0)
                    {
                        GEARSTAT[i] += levelsGained * stats[i];
                    }
                }
            }

        }
        // Stats are recomputed once after all slots have been updated.
        RefreshStats();



    }
    /// <summary>
    /// Each level needs a larger chunk of experience: the chunk starts at 100 and grows by 75 + 100
    /// * i, giving 100, 275, 550, 925 and so on, and the loop stops at level 10.
    /// </summary>
    private int GetItemLevel(int exp)
    {

        int level = 1;
        int cap = 100;


        int remainder = exp;
        int i = 0;
        // The test is strict, so exactly 100 experience is still level 1; with 250, one pass
        // leaves 150, the cap becomes 275, and the result is level 2.
        while (remainder > cap)
        {
            // pastCap keeps the last chunk that was fully consumed, so it is left unchanged when
            // the loop does not run.
            pastCap = cap;

            remainder -= cap;
            i++;
            cap += 75 + i * 100;
            level++;
            if (level == 10)
            {
                break;
            }
        }
        if (level > 10)
        {
            level = 10;
        }


        return level;

    }
    /// <summary>
    /// Returns the level and the filled width of a 1.75-wide bar using the same curve as
    /// GetItemLevel; 250 experience gives level 2 and a width of 150 / 275 * 1.75, about 0.95.
    /// </summary>
    private float[] GetItemLevelAndBar(int exp)
    {

        float level = 1;
        float cap = 100;


        float remainder = exp;
        float barWidth;
        int i = 0;
        while (remainder > cap)
        {

            remainder -= cap;
            i++;
            cap += 75 + i * 100;
            level++;
            if (level == 10)
            {
                break;
            }
        }
        if (level > 10)
        {
            level = 10;
        }
        // At level 10 the bar is drawn full regardless of leftover experience.
        if (level == 10)
        {
            barWidth = 1.75f;
        }
        else
        {
            barWidth = (remainder / cap) * 1.75f;
        }

        return new float[2] { level, barWidth };

    }

    /// <summary>
    /// Maps aspect ids 1 to 24 to their labels; any other id, including 0, reads "(Empty)".
    /// </summary>
    private string GetGearAspect(int id)
    {

        string r = string.Empty;
        switch (id)
        {
            case 1:
                r = "BonusVIT+";
                break;
            case 2:
                r = "BonusSTR+";
                break;
            case 3:
                r = "BonusDEX+";
                break;
            case 4:
                r = "BonusTEC+";
                break;
            case 5:
                r = "BonusMAG+";
                break;
            case 6:
                r = "BonusFTH+";
                break;
            case 7:
                r = "ResistHeat+";
                break;
            case 8:
                r = "ResistFrost+";
                break;
            case 9:
                r = "ResistPoison+";
                break;
            case 10:
                r = "ProjectileRange+";
                break;
            case 11:
                r = "CritRate+";
                break;
            case 12:
                r = "CritDmg+";
                break;
            case 13:
                r = "HealthRegen+";
                break;
            case 14:
                r = "ManaRegen+";
                break;
            case 15:
                r = "StaminaRegen+";
                break;
            case 16:
                r = "MoveSpeed+";
                break;
            case 17:
                r = "DashSpeed+";
                break;
            case 18:
                r = "JumpHeight+";
                break;
            case 19:
                r = "OreHarvest+";
                break;
            case 20:
                r = "PlantHarvest+";
                break;
            case 21:
                r = "MonsterDrops+";
                break;
            case 22:
                r = "BugspotHarvest+";
                break;
            case 23:
                r = "ExpBoost+";
                break;
            case 24:
                r = "CreditBoost+";
                break;
            default:
                r = "(Empty)";
                break;
        }

        return r;
    }
    /// <summary>
    /// Stat ids 1 to 6 map to full stat names; any other id returns an empty string.
    /// </summary>
    private string GetStatInfo(int id)
    {
        string r = string.Empty;
        switch (id)
        {
            case 1:
                r = "Vitality";
                break;
            case 2:
                r = "Strength";
                break;
            case 3:
                r = "Dexterity";
                break;
            case 4:
                r = "Tech";
                break;
            case 5:
                r = "Magic";
                break;
            case 6:
                r = "Faith";
                break;


            default:
                break;
        }
        return r;
    }

    /// <summary>
    /// Texts use "\n" to break into two lines on the label; ids outside 1 to 6 return an empty
    /// string.
    /// </summary>
    private string GetStatEffect(int id)
    {
        string r = string.Empty;
        switch (id)
        {

            case 1:
                r = "Bonus Hitpoints";
                break;
            case 2:
                r = "Power with Swords &\nLances";
                break;
            case 3:
                r = "Power with Guns &\nCannons";
                break;
            case 4:
                r = "Power with certain\nCombat Chips";
                break;
            case 5:
                r = "Bonus Mana\nPower with Gauntlets";
                break;
            case 6:
                r = "Bonus Mana\nPower with Staffs";
                break;


            default:
                break;
        }
        return r;
    }
}
