/*
 * Runs the end-of-life menus, the storage upgrade, chest opening and unlock rewards, the reset of
 * a character for a new run, crafting checks and error popups. When the MenuDeath RPC arrives, it
 * builds the death screen and starts the chest and reveal coroutines. Each player then picks Clone
 * or MainMenu. The server counts ready players until CheckToProceed sees everyone and broadcasts
 * either a level reload or MenuFinal. Retry wipes the slot's PlayerPrefs keys through
 * EraseCharacter, rewrites them with SaveCharacter, then reinitializes every subsystem. The shared
 * flags readyPlayers, selectedOption and selectingChest tie these steps together.
 */
using System;
using System.Collections;
using PreviewLabs;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
using Random = UnityEngine.Random;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Cost depends on the level being upgraded from: levels 0 to 5 pay level*2500 and 6 or more
    /// pay level*4500. For example, level 5 costs 12500 and level 6 costs 27000; level 0 costs
    /// nothing.
    /// </summary>
    private int GetStorageUpgradeCost(int level)
    {
        var cost = 0;
        if (level < 6)
            cost = level * 2500;
        else
            cost = level * 4500;
        return cost;
    }

    private void UpgradeStorage()
    {
        // 11 is the highest level, so a call at level 11 does nothing: no charge, no sound, no
        // error.
        if (storageLevel < 11)
        {
            var cost = GetStorageUpgradeCost(storageLevel);
            // A shortfall shows error 3 ("Not enough Credits!") and leaves credits and level
            // unchanged.
            if (GetCredits() >= cost)
            {
                RemoveCredits(cost);
                storageLevel += 1;
                // Saved under a key with no character slot prefix, so the storage level outlives
                // EraseCharacter, which never clears it.
                PlayerPrefs.SetInt("storageLevel", storageLevel);
                GetComponent<AudioSource>().PlayOneShot(
                    (AudioClip)Resources.Load("Au/chesthit2"),
                    Menuu.soundLevel / 10f);
                Camera.main.GetComponent<Animation>().Play("craft");

                // Buttons 0 up to and including the new level are hidden and the rest shown. For
                // example, storageLevel 3 hides buttons 0–3 and shows 4–11.
                for (var b = 0; b < 12; b++)
                    if (b <= storageLevel)
                        storageButton[b].GetComponent<Renderer>().enabled = false;
                    else
                        storageButton[b].GetComponent<Renderer>().enabled = true;
                // Cost is recomputed from the new level, so the label shows the price of the next
                // upgrade; at 11 "Max Lvl" replaces it.
                var upgradeCost = GetStorageUpgradeCost(storageLevel);
                if (storageLevel == 11)
                {
                    txtStorageCost[0].text = "Max Lvl";
                    txtStorageCost[1].text = "Max Lvl";
                }
                else
                {
                    // Both labels of each txt pair get the same string here, a pattern repeated
                    // for every two-element text array in this class.
                    txtStorageCost[0].text = string.Empty + upgradeCost;
                    txtStorageCost[1].text = string.Empty + upgradeCost;
                }
            }
            else
            {
                Error(3);
            }
        }
    }

    /// <summary>
    /// Hides both death-menu choices and shows the waiting label once a player has picked Clone or
    /// Main Menu.
    /// </summary>
    private void SelectedOption()
    {
        bClone.SetActive(false);
        bMainMenu.SetActive(false);
        txtWaiting.gameObject.SetActive(true);
    }

    /// <summary>
    /// Any index outside 0–4 returns the empty string.
    /// </summary>
    private string GetAllegianceName(int i)
    {
        var allegianceName = string.Empty;
        switch (i)
        {
            case 0:
                allegianceName = "Galactic Cadet";
                break;
            case 1:
                allegianceName = "Faust's Apostle";
                break;
            case 2:
                allegianceName = "Starlight Rebel";
                break;
            case 3:
                allegianceName = "Enigma Agent";
                break;
            case 4:
                allegianceName = "Junkbelt Mercenary";
                break;
        }
        return allegianceName;
    }


    /// <summary>
    /// Public entry point that starts the coroutine for the caller, so callers need not run
    /// StartCoroutine themselves.
    /// </summary>
    public void EscapeDestroyer()
    {
        StartCoroutine(EscapeDestroyer2());
    }

    private IEnumerator EscapeDestroyer2()
    {
        // The allegiance and quest step are checked only before the 2.5 s wait, not again after
        // it.
        if (Menuu.curAllegiance == 0 && allegianceQuest == 4)
        {
            yield return new WaitForSeconds(2.5f);
            allegianceQuest = 5;
            LevelUpAllegiance();
        }
    }


    /// <summary>
    /// Runs on the server only, started by Clone or MainMenu. It polls every 0.5 s until the ready
    /// count covers every client plus the host; with two clients connected it needs 3. The option
    /// the server recorded decides the outcome for everyone: 0 reloads the level, anything else
    /// sends MenuFinal.
    /// </summary>
    private IEnumerator CheckToProceed()
    {
        while (true)
        {
            if (readyPlayers >= Network.connections.Length + 1)
            {
                if (selectedOption == 0)
                {
                    // retrying and nextBiome 99 are set before the ReloadLevel RPC goes out so the
                    // reload sees them.
                    retrying = true;
                    nextBiome = 99;
                    MenuScript.player.GetComponent<NetworkView>().RPC(
                        "ReloadLevel",
                        RPCMode.All);
                }
                else
                {
                    GetComponent<NetworkView>().RPC("MenuFinal", RPCMode.All);
                }
                // Stops polling once the RPC is sent, so the decision is broadcast only once per
                // coroutine.
                break;
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// selectingChest blocks new clicks while a chest result is being handled. A chest opens on its
    /// third hit: chestHit goes 1, 2, then 3 exceeds 2 and resets to 0. Loot comes from CHESTLOOT
    /// at the chest's current depth. A value of 9999 gives a score bonus; any other value is passed
    /// to UnlockedMenu.
    /// </summary>
    private void SelectChest(int chest)
    {
        if (!selectingChest)
        {
            selectingChest = true;
            chestHit[chest] += 1;
            if (chestHit[chest] > 2)
            {
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load(
                    "Au/chesthit2"), Menuu.soundLevel / 10f);
                chestHit[chest] = 0;
                // On the unlock path selectingChest stays true; UnlockedMenu clears it after its
                // 0.4 s reveal.
                if (CHESTLOOT[chest, depth[chest]] != 9999)
                {
                    StartCoroutine(UnlockedMenu(CHESTLOOT[chest, depth[chest]]));
                }
                else
                {
                    GetComponent<AudioSource>().PlayOneShot(
                        (AudioClip)Resources.Load("Au/create"), Menuu.soundLevel / 10f);
                    GameObject go = (GameObject)Instantiate(Resources.Load("txtScore"),
                        new Vector3(8.2f, 2.3f, -3.8f), Quaternion.identity);
                    // The integer Random.Range excludes its upper bound, so the bonus is 100–999
                    // points.
                    var diceRoll = Random.Range(100, 1000);
                    go.SendMessage("Init", diceRoll);
                    score += diceRoll;
                    txtScore[0].text = "Score: " + score;
                    txtScore[1].text = txtScore[0].text;
                    selectingChest = false;
                }

                // The slot is cleared and depth advanced after the loot value was already passed
                // by value to UnlockedMenu, so the coroutine still gets the original id.
                CHESTLOOT[chest, depth[chest]] = 0;
                depth[chest] += 1;
                RefreshChests();
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load(
                    "Au/chesthit"), Menuu.soundLevel / 10f);
                selectingChest = false;
            }
        }
    }

    /// <summary>
    /// The id's hundreds band chooses the reward: below 100 unlocks a race, 100–199 and 200–299 add
    /// a second or third race variant, 300–399 a uniform, and 400–499 an augment. The band offset
    /// is subtracted first; for example, id 205 becomes race 5, labelled "#3". Ids of 500 or more
    /// match no branch, so the menu shows with whatever texts were set before.
    /// </summary>
    private IEnumerator UnlockedMenu(int id)
    {
        if (id < 100)
        {
            // A base race unlock always stores 1, whatever count was there before.
            Menuu.unlockedRace[id] = 1;
            PlayerPrefs.SetInt("uR" + id, 1);
            txtUnlockedType[0].text = "NEW RACE UNLOCKED";
            txtUnlockedName[0].text = string.Empty + GetRaceName(id);
            unlockedObj.GetComponent<Renderer>().material =
                (Material)Resources.Load("r/r" + id + "v0");
            unlockedObj.transform.localPosition = new Vector3(0f, 0.1267f, 0.013f);
        }
        else if (id < 200)
        {
            id -= 100;
            // The stored count is incremented, and the material index is count-1. For example,
            // going from 1 to 2 loads variant v1.
            Menuu.unlockedRace[id] += 1;
            PlayerPrefs.SetInt("uR" + id, Menuu.unlockedRace[id]);
            txtUnlockedType[0].text = "NEW VARIANT UNLOCKED";
            txtUnlockedName[0].text = string.Empty + GetRaceName(id) + " #2";
            unlockedObj.GetComponent<Renderer>().material =
                (Material)Resources.Load("r/r" + id + "v" + (Menuu.unlockedRace[id] - 1));
            unlockedObj.transform.localPosition = new Vector3(0f, 0.1267f, 0.013f);
        }
        else if (id < 300)
        {
            id -= 200;
            Menuu.unlockedRace[id] += 1;
            PlayerPrefs.SetInt("uR" + id, Menuu.unlockedRace[id]);
            txtUnlockedType[0].text = "NEW VARIANT UNLOCKED";
            txtUnlockedName[0].text = string.Empty + GetRaceName(id) + " #3";
            unlockedObj.GetComponent<Renderer>().material =
                (Material)Resources.Load("r/r" + id + "v" + (Menuu.unlockedRace[id] - 1));
            unlockedObj.transform.localPosition = new Vector3(0f, 0.1267f, 0.013f);
        }
        else if (id < 400)
        {
            id -= 300;
            // Uniform and augment materials are picked by id alone, not by the stored count.
            Menuu.unlockedUniform[id] += 1;
            PlayerPrefs.SetInt("uU" + id, Menuu.unlockedUniform[id]);
            txtUnlockedType[0].text = "NEW UNIFORM UNLOCKED";
            txtUnlockedName[0].text = string.Empty + GetUniformName(id);
            unlockedObj.GetComponent<Renderer>().material =
                (Material)Resources.Load("b/b" + id);
            unlockedObj.transform.localPosition = new Vector3(0.052f, 0.013f, 0.013f);
        }
        else if (id < 500)
        {
            id -= 400;
            Menuu.unlockedAugment[id] += 1;
            PlayerPrefs.SetInt("uA" + id, Menuu.unlockedAugment[id]);
            txtUnlockedType[0].text = "NEW AUGMENT UNLOCKED";
            txtUnlockedName[0].text = string.Empty + GetAugmentName(id);
            unlockedObj.GetComponent<Renderer>().material =
                (Material)Resources.Load("aug/aug" + id);
            unlockedObj.transform.localPosition = new Vector3(0f, 0.1267f, 0.013f);
        }

        // Speeds the lockbox clip "i" to 2.5× before the menu appears.
        lockbox.GetComponent<Animation>()["i"].speed = 2.5f;
        // Icon and particles start hidden and are only turned on after the 0.4 s delay below,
        // together with the copied second text.
        unlockedIcon.SetActive(false);
        unlockedParticles.SetActive(false);
        menuUnlocked.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load(
            "Au/unlocked"), Menuu.soundLevel / 10f);
        yield return new WaitForSeconds(0.4f);
        // The explosion spawns at the camera's x and y with z forced to 0.
        Instantiate(explode,
            new Vector3(Camera.main.transform.position.x,
                Camera.main.transform.position.y, 0f), Quaternion.identity);
        txtUnlockedType[1].text = txtUnlockedType[0].text;
        txtUnlockedName[1].text = txtUnlockedName[0].text;
        unlockedIcon.SetActive(true);
        unlockedParticles.SetActive(true);
        // Clearing the flag here is what lets SelectChest accept the next click after an unlock.
        selectingChest = false;
    }

    /// <summary>
    /// RPC that turns the dead character into a fresh run in the same slot. The order matters:
    /// EraseCharacter zeroes the slot's keys, including hp and starting, and SaveCharacter then
    /// marks the slot as a character again. The Initialize calls rebuild in-memory state, and hp is
    /// restored from the key that was just zeroed. The final Flush writes the PlayerPrefs changes
    /// out.
    /// </summary>
    [RPC]
    public void Retry()
    {
        print("Retry()");
        poison = 0;
        EraseCharacter(Menuu.curChar);
        var i = 0;
        // Clears all 38 combat chips in memory; EraseCharacter has already zeroed their "cc" keys.
        while (i < 38)
        {
            combatChips[i] = 0;
            i++;
        }
        SaveGame(1);
        SaveCharacter(Menuu.curChar);
        allegianceQuest = 1;
        PlayerPrefs.SetInt(Menuu.curChar + "aq", 1);
        dead = false;
        curPlanet = 0;
        curPlanetTrue = 0;
        inventoryBar.SetActive(true);
        retrying = false;
        deathCounter = 0;
        menuDeath.SetActive(false);
        readyPlayers = 0;
        Camera.main.SendMessage("DeathCamera0");
        // Only the server resets shared statics; clients keep theirs.
        if (Network.isServer)
            ResetStatics();
        Time.timeScale = 1f;
        Network.minimumAllocatableViewIDs = 500;
        savingGame = false;
        dead = false;
        Menuu.musicLevel = PlayerPrefs.GetInt("musicLevel");
        Menuu.soundLevel = PlayerPrefs.GetInt("soundLevel");
        RefreshAudio();
        objectivesComplete = 0;
        // EraseCharacter set playerLevel to 0, so a retried character always starts at level 1.
        if (playerLevel == 0)
            playerLevel = 1;
        districtLevel = 0;
        isTown = false;
        holdingItem = EmptyItem();
        InitializeVariables();
        InitializeStorage();
        InitializeGatherStorage();
        InitializeInventory();
        InitializeMods();
        InitializeCraft();
        InitializePlanets();
        i = 0;
        // Clears the 10 teleporter entries, which none of the Initialize calls above touch here.
        while (i < 10)
        {
            teleporter[i] = 0;
            i++;
        }
        InitializeStats();
        PlayerPrefs.SetInt(Menuu.curChar + "starting", 0);
        startingGear = 0;
        // Restarts the HP, mana and energy regeneration coroutines after the stats are rebuilt.
        StartCoroutine(ReplenishHP());
        StartCoroutine(ReplenishMana());
        UpdateEnergy();
        StartCoroutine(ReplenishEnergy());
        droidCount = GetActiveDroidCount();
        // EraseCharacter wrote 0 to this key, so after a retry hp always starts at maxhp; 0 stands
        // for "not saved".
        if (PlayerPrefs.GetInt(Menuu.curChar + "hp") == 0)
            hp = maxhp;
        else
            hp = PlayerPrefs.GetInt(Menuu.curChar + "hp");
        energy = maxenergy;
        portalLevel = PlayerPrefs.GetInt("portalLevel" + Menuu.curChar);
        if (Menuu.curName == string.Empty)
        {
            Menuu.curName = "Starfarer";
        }
        // AllBuffered also delivers the appearance to players who connect later; index 0 and the
        // dead flag go along with the equipped ids.
        MenuScript.playerAppearance.GetComponent<NetworkView>().RPC(
            "UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
        // Hides the 11 stat rows that MenuDeath2 revealed, so the next death screen starts empty.
        for (i = 0; i < 11; i++)
        {
            deathStat[i].SetActive(false);
        }
        UpdateDroids();
        UpdateHP();
        Flush();
    }

    /// <summary>
    /// Marks the slot as an existing character with exp 0 and clears all 45 inventory entries,
    /// eight keys each. A key is built from slot, index and field, so slot 2, index 13 gives
    /// "213id". The chosen race, variant, uniform and augment are then copied into equippedIDs 4–7
    /// in memory only.
    /// </summary>
    private void SaveCharacter(int charSlot)
    {
        print("SaveCharacter()");
        PlayerPrefs.SetString(charSlot + "name", Menuu.curName);
        PlayerPrefs.SetInt(charSlot + "exp", 0);
        PlayerPrefs.SetInt(charSlot + "isChar", 1);
        for (var b = 0; b < 45; b++)
        {
            PlayerPrefs.SetInt(charSlot + string.Empty + b + "id", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + b + "q", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + b + "exp", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + b + "tier", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + b + "corrupted", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + b + "a0", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + b + "a1", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + b + "a2", 0);
        }
        equippedIDs[4] = Menuu.curRace;
        equippedIDs[5] = Menuu.curVariant;
        equippedIDs[6] = Menuu.curUniform;
        equippedIDs[7] = Menuu.curAugment;
    }

    [RPC]
    private void MenuFinal()
    {
        // The saving overlay is shown before Quit runs.
        savingGameMenu.SetActive(true);
        Quit();
    }

    /// <summary>
    /// On the server this records option 0, starts the poll and counts the host as ready. A client
    /// only asks the server to count it, so the server's own choice decides the result for all.
    /// </summary>
    private void Clone()
    {
        if (Network.isServer)
        {
            selectedOption = 0;
            StartCoroutine(CheckToProceed());
            AddReady();
        }
        else
        {
            GetComponent<NetworkView>().RPC("AddReady", RPCMode.Server);
        }
    }

    /// <summary>
    /// Reached locally on the server, or by RPC from clients. Each call adds one, with no check for
    /// a repeated vote from the same player.
    /// </summary>
    [RPC]
    private void AddReady()
    {
        readyPlayers++;
    }

    /// <summary>
    /// Same handshake as Clone but with option 1, which makes CheckToProceed send MenuFinal.
    /// </summary>
    private void MainMenu()
    {
        if (Network.isServer)
        {
            selectedOption = 1;
            StartCoroutine(CheckToProceed());
            AddReady();
        }
        else
        {
            GetComponent<NetworkView>().RPC("AddReady", RPCMode.Server);
        }
    }

    /// <summary>
    /// Adds 5 points per unit of every character stat except index 1 ("Credits Collected"), plus 25
    /// per player level. For example, 10 enemies, 200 damage taken and level 3 give 50 + 1000 + 75
    /// = 1125.
    /// </summary>
    private int GetScore()
    {
        var total = 0;
        for (var b = 0; b < 11; b++)
        {
            if (b != 1)
                total += tempCharacterStat[b] * 5;
        }
        total += GetPlayerLevel() * 25;

        return total;
    }

    [RPC]
    private void MenuDeath()
    {
        // menuDeathing makes repeated RPCs build the death screen only once.
        if (!menuDeathing)
        {
            txtScore[0].text = "Score: " + GetScore();
            txtScore[1].text = txtScore[0].text;
            StartCoroutine(CalculateChests());
            menuDeathing = true;
            bClone.SetActive(true);
            bMainMenu.SetActive(true);
            txtWaiting.gameObject.SetActive(false);
            // Pushes the top, left and right menus 100 units off to each side at depth 200,
            // clearing the view for the death screen.
            menuTop.transform.position = new Vector3(0f, 100f, 200f);
            menuLeft.transform.position = new Vector3(-100f, 0f, 200f);
            menuRight.transform.position = new Vector3(100f, 0f, 200f);
            txtDeathLevel[0].text = "Level: " + GetPlayerLevel();
            txtDeathLevel[1].text = txtDeathLevel[0].text;
            StartCoroutine(MenuDeath2());
            // ResetStatics runs on every receiver here, unlike Retry where only the server calls
            // it.
            ResetStatics();
        }
    }

    /// <summary>
    /// Staged reveal: death camera, then after 2 s the name, age and stat texts. After another 0.1
    /// s the three sub-animations restart. After 0.1 s more the 11 stat rows appear one by one,
    /// 0.05 s apart. Only at the end are the 20 portal-use and relic counters saved.
    /// </summary>
    private IEnumerator MenuDeath2()
    {
        Camera.main.SendMessage("DeathCamera");
        yield return new WaitForSeconds(2f);
        txtDeathName[0].text = Menuu.curName + " has died.";
        txtDeathName[1].text = txtDeathName[0].text;
        // The cast drops the fraction, so 10.9 minutes shows as "Age: 10 Minutes."
        txtAge[0].text = "Age: " + (int)age + " Minutes.";
        txtAge[1].text = txtAge[0].text;
        menuDeath.SetActive(true);
        var i = 0;
        while (i < 11)
        {
            // Stat i fills both label i and label i+11, so txtDeathStat needs 22 entries.
            txtDeathStat[i].text = string.Empty + tempCharacterStat[i];
            txtDeathStat[i + 11].text = txtDeathStat[i].text;
            i++;
        }
        yield return new WaitForSeconds(0.1f);
        i = 0;
        while (i < 3)
        {
            menudeathsub[i].GetComponent<Animation>().Stop();
            menudeathsub[i].GetComponent<Animation>().Play();
            i++;
        }
        yield return new WaitForSeconds(0.1f);
        i = 0;
        while (i < 11)
        {
            yield return new WaitForSeconds(0.05f);
            deathStat[i].SetActive(true);
            i++;
        }
        i = 0;
        while (i < 20)
        {
            // These keys carry no character slot prefix, so the counters are shared across
            // characters.
            PlayerPrefs.SetInt("portalUses" + i, portalUses[i]);
            PlayerPrefs.SetInt("planetRelics" + i, planetRelics[i]);
            i++;
        }
    }

    /// <summary>
    /// Indices match tempCharacterStat and characterStat (0–10); any other id returns the empty
    /// string.
    /// </summary>
    private string GetCharacterStatName(int id)
    {
        var statName = string.Empty;
        switch (id)
        {
            case 0:
                statName = "Enemies Defeated";
                break;
            case 1:
                statName = "Credits Collected";
                break;
            case 2:
                statName = "EXP Acquired";
                break;
            case 3:
                statName = "Objectives Complete";
                break;
            case 4:
                statName = "Trees Chopped";
                break;
            case 5:
                statName = "Ores Mined";
                break;
            case 6:
                statName = "Bugspots Harvested";
                break;
            case 7:
                statName = "Damage Taken";
                break;
            case 8:
                statName = "Chests Opened";
                break;
            case 9:
                statName = "Bosses Defeated";
                break;
            case 10:
                statName = "Items Bought";
                break;
        }
        return statName;
    }

    private void EraseCharacter(int charSlot)
    {
        print("EraseCharacter(" + charSlot + ")");
        playerLevel = 0;
        playerExp = 0;
        // The age in minutes is taken from lifetime before lifetime is zeroed below, so 630 gives
        // 10.5. Moving the reset above this line would make age 0.
        age = MenuScript.lifetime;
        age /= 60f;
        allegianceQuest = 1;
        PlayerPrefs.SetInt(charSlot + "aq", 1);
        PlayerPrefs.SetString(charSlot + "name", string.Empty);
        PlayerPrefs.SetInt(charSlot + "nodmg", 0);
        PlayerPrefs.SetInt(charSlot + "urugorak", 0);
        PlayerPrefs.SetInt(charSlot + "mechcity", 0);
        PlayerPrefs.SetInt(charSlot + "tyrannog", 0);
        PlayerPrefs.SetInt(charSlot + "molochP", 0);
        PlayerPrefs.SetInt(charSlot + "caiusP", 0);
        PlayerPrefs.SetInt(charSlot + "plague", 0);
        PlayerPrefs.SetInt(charSlot + "exp", 0);
        // isChar 0 marks the slot as empty until SaveCharacter sets it back to 1.
        PlayerPrefs.SetInt(charSlot + "isChar", 0);
        PlayerPrefs.SetInt(charSlot + "starting", 0);
        startingGear = 0;
        // Zero hp here makes Retry fall back to maxhp.
        PlayerPrefs.SetInt(charSlot + "hp", 0);
        // Some keys here use the parameter charSlot and others use Menuu.curChar. Retry passes curChar,
        // so both end up pointing at the same character.
        PlayerPrefs.SetInt(Menuu.curChar + "lifetime", 0);
        MenuScript.lifetime = 0;
        var i = 0;
        while (i < 11)
        {
            PlayerPrefs.SetInt(Menuu.curChar + "cS" + i, 0);
            Menuu.characterStat[i] = 0;
            i++;
        }
        i = 0;
        while (i < 38)
        {
            PlayerPrefs.SetInt(Menuu.curChar + "cc" + i, 0);
            i++;
        }
        i = 0;
        while (i < 45)
        {
            // Only the id is cleared in memory; the other item fields stay until Retry's
            // InitializeInventory rebuilds the inventory.
            inventory[i].id = 0;
            PlayerPrefs.SetInt(charSlot + string.Empty + i + "id", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + i + "q", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + i + "exp", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + i + "tier", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + i + "corrupted", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + i + "a0", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + i + "a1", 0);
            PlayerPrefs.SetInt(charSlot + string.Empty + i + "a2", 0);
            i++;
        }
        i = 0;
        // Zeroes six gear stats and six base stats, in memory and under the "pStat" keys.
        while (i < 6)
        {
            GEARSTAT[i] = 0;
            PlayerPrefs.SetInt(Menuu.curChar + "pStat" + i, 0);
            playerBaseStat[i] = 0;
            PlayerPrefs.SetInt(Menuu.curChar + "pStat" + i, 0);
            i++;
        }
        print("Finished Erasing Character");
    }

    /// <summary>
    /// Checks the first three craft slots against the item being placed. An identical id fails with
    /// error 4. An occupied slot whose last digit (id % 10, the tier) differs fails with error 5:
    /// with 123 placed, 133 is accepted and 124 is refused. The loop stops at the first failure, so
    /// only one popup appears; empty slots (id 0) skip the tier test.
    /// </summary>
    private bool CanPlaceCraft(int id)
    {
        var canPlace = true;
        for (var i = 0; i < 3; i++)
        {
            if (craft[i].id == id)
            {
                canPlace = false;
                Error(4);
                break;
            }
            if (craft[i].id > 0)
            {
                var placedTier = craft[i].id % 10;
                var materialTier = id % 10;
                if (placedTier != materialTier)
                {
                    canPlace = false;
                    Error(5);
                    break;
                }
            }
        }
        return canPlace;
    }

    /// <summary>
    /// Picks the message from the code; codes without a case leave it blank. The popup normally
    /// spawns at the mouse's world position with z 0. Codes 7–10 spawn it at the player's position
    /// instead, and the shifted offsetWide values for codes 0–6 do not affect where it appears.
    /// </summary>
    public void Error(int code)
    {
        var txt = string.Empty;
        var offsetWide = MenuScript.player.transform.position;
        var offsetUI = new Vector3(Camera.main.ScreenToWorldPoint(
            Input.mousePosition).x, Camera.main.ScreenToWorldPoint(
            Input.mousePosition).y, 0f);
        switch (code)
        {
            case 0:
                txt = "Cannot place that there!";
                offsetWide = new Vector3(offsetWide.x + 10f, offsetWide.y + 4f, 0f);
                break;
            case 2:
                txt = "Cannot place that there!";
                offsetWide = new Vector3(offsetWide.x - 10f, offsetWide.y + 4f, 0f);
                break;
            case 3:
                txt = "Not enough Credits!";
                offsetWide = new Vector3(offsetWide.x - 10f, offsetWide.y + 4f, 0f);
                break;
            case 4:
                txt = "Cannot place that there!";
                offsetWide = new Vector3(offsetWide.x + 10f, offsetWide.y + 4f, 0f);
                break;
            case 5:
                txt = "Emblems must be the same tier!";
                offsetWide = new Vector3(offsetWide.x + 10f, offsetWide.y + 4f, 0f);
                break;
            case 6:
                txt = "Insufficient Materials!";
                offsetWide = new Vector3(offsetWide.x + 10f, offsetWide.y + 4f, 0f);
                break;
            case 7:
                txt = "Insufficient Credits!";
                offsetUI = offsetWide;
                break;
            case 8:
                txt = "Insufficient World Fragments!";
                offsetUI = offsetWide;
                break;
            case 9:
                txt = "This is not your ship!";
                offsetUI = offsetWide;
                break;
            case 10:
                txt = "Insufficient Scrap Metal!";
                offsetUI = offsetWide;
                break;
            case 11:
                txt = "Cannot have more than one of these!";
                break;
            case 12:
                txt = "Gear must be Lv.10!";
                break;
        }
        var go = (GameObject)Instantiate(Resources.Load("txtError"), offsetUI,
            Quaternion.identity);
        go.SendMessage("InitError", txt);
    }

    /// <summary>
    /// Checks the three input slots against the current craft type and requires output slot 3 to be
    /// empty. It sets canCraft and sends CanCraft or CantCraft to the button, with no receiver
    /// required. The recipe's result is computed, and its preview is shown only if
    /// RecipeCraftedAlready reports it was made before, so unknown results stay hidden.
    /// </summary>
    private void CraftCheck()
    {
        if (craftType == 0)
        {
            // Type 0 needs every input id above 100.
            if (craft[0].id > 100 && craft[1].id > 100 && craft[2].id > 100 &&
                craft[3].id == 0)
            {
                canCraft = true;
                buttonCraft.SendMessage("CanCraft", craftType,
                    SendMessageOptions.DontRequireReceiver);
                geartobecrafted = GetGearCrafted();
                if (RecipeCraftedAlready(geartobecrafted.id, 0))
                {
                    previewObj.GetComponent<Renderer>().material =
                        (Material)Resources.Load("i/i" + geartobecrafted.id);
                    previewObj.SetActive(true);
                }
                else
                {
                    previewObj.SetActive(false);
                }
            }
            else
            {
                previewObj.SetActive(false);
                canCraft = false;
                buttonCraft.SendMessage("CantCraft", craftType,
                    SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (craftType == 1)
        {
            // Type 1 needs every input id from 11 to 39. Messages reach the button only while it
            // is active.
            if (((craft[0].id > 10 && craft[0].id < 40 && craft[1].id > 10 &&
                  craft[1].id < 40) && (craft[2].id > 10 && craft[2].id < 40)) &&
                craft[3].id == 0)
            {
                canCraft = true;
                if (buttonCraft.activeSelf)
                {
                    buttonCraft.SendMessage("CanCraft", craftType,
                        SendMessageOptions.DontRequireReceiver);
                }
                alchemytobecrafted = GetAlchemyCrafted();
                // Alchemy passes the result's quantity to RecipeCraftedAlready, where the gear
                // types pass 0.
                if (RecipeCraftedAlready(alchemytobecrafted.id, alchemytobecrafted.q))
                {
                    previewObj.GetComponent<Renderer>().material =
                        (Material)Resources.Load("i/i" + alchemytobecrafted.id);
                    previewObj.SetActive(true);
                }
                else
                {
                    previewObj.SetActive(false);
                }
            }
            else
            {
                previewObj.SetActive(false);
                canCraft = false;
                if (buttonCraft.activeSelf)
                {
                    buttonCraft.SendMessage("CantCraft", craftType,
                        SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        else if (craftType == 2)
        {
            // Type 2 needs slot 0 to be in one of the listed gear id ranges and slot 2 to be
            // 89–91; slot 1 is not checked. For example, 705 in slot 0, 90 in slot 2 and an empty
            // slot 3 can craft.
            if (((craft[0].id >= 1000 && craft[0].id < 1006) ||
                 (craft[0].id >= 450 && craft[0].id < 456) ||
                 (craft[0].id >= 500 && craft[0].id < 506) ||
                 (craft[0].id >= 600 && craft[0].id < 606) ||
                 (craft[0].id >= 350 && craft[0].id < 362) ||
                 (craft[0].id >= 550 && craft[0].id < 562) ||
                 (craft[0].id >= 400 && craft[0].id < 412) ||
                 (craft[0].id >= 300 && craft[0].id < 312) ||
                 (craft[0].id >= 700 && craft[0].id < 900)) &&
                (craft[2].id >= 89 && craft[2].id < 92) &&
                craft[3].id == 0)
            {
                canCraft = true;
                buttonCraft.SendMessage("CanCraft", craftType,
                    SendMessageOptions.DontRequireReceiver);
                geartobecrafted = GetUltimateCrafted();
                print("geartobecrafted " + geartobecrafted.id);
                if (RecipeCraftedAlready(geartobecrafted.id, 0))
                {
                    previewObj.GetComponent<Renderer>().material =
                        (Material)Resources.Load("i/i" + geartobecrafted.id);
                    previewObj.SetActive(true);
                }
                else
                {
                    previewObj.SetActive(false);
                }
            }
            else
            {
                previewObj.SetActive(false);
                canCraft = false;
                buttonCraft.SendMessage("CantCraft", craftType,
                    SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
