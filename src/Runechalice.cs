/*
 * Runs a pickup that cycles through five randomly rolled item ids and drops whichever one is
 * showing when a layer 8 collider touches it. Awake starts InitializeItems, which fills items
 * using rolls weighted by GameScript.challengeLevel, caches the icon renderer and then starts
 * ChaliceShift. That coroutine advances counter once a second, swapping the icon material and both
 * text meshes by looking the id up in GetItemName. OnTriggerEnter reads items[counter], sets
 * opened so the cycle loop and later triggers stop, and spawns a networked item object that is set
 * up through a buffered RPC. The three members they share are items, counter and opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One chalice per scene object; all of its state lives in the fields below and is reset only when
/// the object is created again.
/// </summary>
public class RuneChalice : MonoBehaviour
{
    /// <summary>
    /// explode is spawned at the icon's position when the chalice opens, icon carries the Renderer
    /// and Animation that show the current item, and baseObj's Animation plays on every cycle step
    /// and once more on opening.
    /// </summary>
    public GameObject explode, txtDood, baseObj, icon;
    /// <summary>
    /// Set once in OnTriggerEnter and never cleared, so it both ends the ChaliceShift loop and
    /// stops a second trigger from spawning a second item.
    /// </summary>
    bool opened;
    /// <summary>
    /// Both meshes always get the same string; only index 0 is hidden when the chalice opens.
    /// </summary>
    public TextMesh[] txtValue = new TextMesh[2];
    /// <summary>
    /// items holds the five rolled ids, filled in InitializeItems and not changed after that.
    /// </summary>
    int[] items = new int[5]; int value;
    /// <summary>
    /// Index into items of the item on display; ChaliceShift keeps it in 0..4 by wrapping from 4
    /// back to 0.
    /// </summary>
    int counter;
    /// <summary>
    /// Assigned in InitializeItems and read by ChaliceShift each time the icon material changes.
    /// </summary>
    Renderer iconRenderer;

    /// <summary>
    /// Does all of its work synchronously on the first step, because StartCoroutine runs the body
    /// up to the first yield at once, so items are filled before Awake returns.
    /// </summary>
    IEnumerator InitializeItems()
    {
        // Reset for every slot, so no id carries over from the previous iteration.
        int id = 0;
        for (int i = 0; i < 5; i++)
        {
            id = 0;
            // roll is in 0..99. With challengeLevel 4, a roll of 0..11 gives a shard, 12..19 gives
            // a bonus id, and 20..99 falls through to the emblem or base-material branches. Once
            // challengeLevel * 3 reaches 100, every slot is a shard.
            int roll = UnityEngine.Random.Range(0, 100);
            // Random.Range with ints excludes the maximum, so this yields only 86, 87 or 88.
            if (roll < GameScript.challengeLevel * 3)
                id = UnityEngine.Random.Range(86, 89);
            else if (roll < GameScript.challengeLevel * 5)
                id = UnityEngine.Random.Range(201, 221);
            else if (UnityEngine.Random.Range(0, 100) < 20)
            {
                // b picks the tens family (0, 10, 20 or 30) and c a member 1..5. For example, b =
                // 20 and c = 3 give 123 here and 23 in the branch below.
                int b = UnityEngine.Random.Range(0, 4) * 10;
                int c = UnityEngine.Random.Range(1, 6);
                // The emblem ids are the base-material ids plus 100, which matches the naming in
                // GetItemName (23 is Chitin Fragment, 123 is Fragment Emblem).
                id = b + c + 100;
            }
            else
            {
                int b = UnityEngine.Random.Range(0, 4) * 10;
                int c = UnityEngine.Random.Range(1, 6);
                // c never reaches 6, so ids ending in 6 (6, 16, 26, 36) are never rolled here.
                id = b + c;
            }
            items[i] = id;
        }
        // This is cached here because ChaliceShift swaps the icon material through iconRenderer and needs it
        // set before its first wait ends.
        iconRenderer = icon.GetComponent<Renderer>();

        // counter is still 0 here, so the first label shows items[0] with a "+" prefix until
        // ChaliceShift's first update replaces it without the prefix.
        txtValue[0].text = "+" + GetItemName(items[counter]);
        txtValue[1].text = txtValue[0].text;

        // Started only after items and iconRenderer are filled, because the cycle reads both.
        StartCoroutine(ChaliceShift());

        // The only yield; the coroutine ends one frame later, while ChaliceShift keeps running on
        // its own.
        yield return null;
    }

    /// <summary>
    /// Starting initialisation from Awake fills items before any OnTriggerEnter can read them.
    /// </summary>
    void Awake()
    {
        StartCoroutine(InitializeItems());
    }

    /// <summary>
    /// Maps slot 0..4 to its label; any other value falls through and returns string.Empty.
    /// </summary>
    string GetName(int slot)
    {
        string slotName = string.Empty;
        switch (slot)
        {
            case 0:
                slotName = "WEAPON";
                break;
            case 1:
                slotName = "SHIELD";
                break;
            case 2:
                slotName = "HELM";
                break;
            case 3:
                slotName = "ARMOR";
                break;
            case 4:
                slotName = "RING";
                break;
        }
        return slotName;
    }

    /// <summary>
    /// Keeps cycling the displayed item until opened is set. It relies on iconRenderer and items
    /// already being set when it starts.
    /// </summary>
    IEnumerator ChaliceShift()
    {
        // After this first delay it redraws items[counter] (still index 0) with the icon material,
        // which InitializeItems did not set.
        yield return new WaitForSeconds(1f);
        // Loads the material by id from Resources/i; for example, id 123 loads "i/i123". If no
        // such asset exists, the cast gives null.
        iconRenderer.material = Resources.Load("i/i" + items[counter]) as Material;
        txtValue[0].text = string.Empty + GetItemName(items[counter]);
        txtValue[1].text = txtValue[0].text;


        // Gives the first item a total of 1.5 s on screen before the cycle begins.
        yield return new WaitForSeconds(0.5f);

        // opened is checked only once per pass, after the 1 s wait, so a trigger during the wait
        // ends the loop without another item change.
        while (!opened)
        {
            // soundLevel is divided by 10 to get the PlayOneShot volume scale; a soundLevel of 10
            // plays at full volume.
            GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/chalice2") as AudioClip, Menuu.soundLevel / 10f);

            // Advance and wrap: 4 → 0, so the five items repeat in a fixed order.
            counter++;
            if (counter > 4)
                counter = 0;
            // The material, the text and the counter change together in the same frame, so the
            // icon always matches items[counter], which is what OnTriggerEnter drops.
            iconRenderer.material = Resources.Load("i/i" + items[counter]) as Material;
            txtValue[0].text = string.Empty + GetItemName(items[counter]);
            txtValue[1].text = txtValue[0].text;
            print("itemvalue: " + items[counter]);
            // Both animations restart on each step; Play() rewinds a clip that is already playing.
            icon.GetComponent<Animation>().Play();
            baseObj.GetComponent<Animation>().Play();
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Opens the chalice and hands out the item currently shown.
    /// </summary>
    void OnTriggerEnter(Collider c)
    {
        // Only colliders on layer 8 open it, and only once because of opened.
        if (c.gameObject.layer == 8 && !opened)
        {
            // Read before anything else changes, so the dropped id is the one on display at the
            // moment of contact.
            int itemID = items[counter];
            // Set before any spawning, so the cycle loop stops on its next check and a repeated
            // trigger in the same frame is ignored.
            opened = true;
            icon.SetActive(false);
            Instantiate(explode, icon.transform.position, Quaternion.identity);
            // A fresh Item is used only to supply its exp, tier, corrupted, aspect and aspectLvl
            // values for the packed array below.
            Item invItem = new Item(0, 1, 0, 0, 0, new int[3], new int[3]);

            // The layout is eleven ints: id, the fixed value 1, exp, tier, corrupted, three aspect
            // values, then three aspect levels. Init on the spawned object receives them in this
            // order.
            int[] itemData = { itemID, 1, invItem.exp, invItem.tier, invItem.corrupted, 
                 invItem.aspect[0], invItem.aspect[1], invItem.aspect[2], 
                 invItem.aspectLvl[0], invItem.aspectLvl[1], invItem.aspectLvl[2] };

            // Network.Instantiate creates the "i" prefab on every peer in group 0, at the icon's
            // world position.
            GameObject drop = (GameObject)Network.Instantiate(Resources.Load("i"), icon.transform.position, Quaternion.identity, 0);
            // AllBuffered stores the call so that peers connecting later also run Init with the
            // same data.
            drop.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, new object[] { itemData });
            GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter") as AudioClip, Menuu.soundLevel / 10f);
            baseObj.GetComponent<Animation>().Play();
            // Only the first text mesh is hidden; txtValue[1] is left as it is.
            txtValue[0].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns an item id into its display name with a plain switch; ids without a case return
    /// string.Empty.
    /// </summary>
    string GetItemName(int id)
    {
        string itemName;
        // The ids are grouped into numeric bands, and each comment below describes the band that
        // starts there.
        switch (id)
        {
            // 1–6, 11–16, 21–26 and 31–36 are four families of six, with the tens digit choosing
            // the family. The chalice's rolls produce only the first five of each family.
            case 1:
                itemName = "Planet Stone";
                break;
            case 2:
                itemName = "Orichalcum";
                break;
            case 3:
                itemName = "Galacticite";
                break;
            case 4:
                itemName = "Zephyr";
                break;
            case 5:
                itemName = "Flamethyst";
                break;
            case 6:
                itemName = "Existence Gem";
                break;
            // The same layout as 1–6 shifted by 10, which is what b = 10 in InitializeItems
            // selects.
            case 11:
                itemName = "Tasty Herb";
                break;
            case 12:
                itemName = "Glowshroom";
                break;
            case 13:
                itemName = "Spicy Seed";
                break;
            case 14:
                itemName = "Star Fruit";
                break;
            case 15:
                itemName = "Aether Bulb";
                break;
            case 16:
                itemName = "Chaos Leaf";
                break;
            // The family at 20, which b = 20 selects.
            case 21:
                itemName = "Creature Eyeball";
                break;
            case 22:
                itemName = "Monster Claw";
                break;
            case 23:
                itemName = "Chitin Fragment";
                break;
            case 24:
                itemName = "Beast Heart";
                break;
            case 25:
                itemName = "Shiny Scale";
                break;
            case 26:
                itemName = "Ectoplasm";
                break;
            // The family at 30, which b = 30 selects.
            case 31:
                itemName = "Flutterfly";
                break;
            case 32:
                itemName = "Dung Beetle";
                break;
            case 33:
                itemName = "Ghast Bug";
                break;
            case 34:
                itemName = "Thunderworm";
                break;
            case 35:
                itemName = "Glowfly";
                break;
            case 36:
                itemName = "Plasma Moth";
                break;

            // The band 50–57 lies outside every range InitializeItems rolls, so a chalice never
            // displays these names.
            case 50:
                itemName = "Glob of Aether";
                break;
            case 51:
                itemName = "World Fragment";
                break;
            case 52:
                itemName = "Credit";
                break;
            case 53:
                itemName = "Ashen Dust";
                break;
            case 54:
                itemName = "Mystery Gift";
                break;
            case 55:
                itemName = "Ion Ticket";
                break;
            case 56:
                itemName = "Lightsworn Crystal";
                break;
            case 57:
                itemName = "Scrap Metal";
                break;
            // The band 60–74 is also outside the chalice's roll ranges.
            case 60:
                itemName = "Health Pack I";
                break;
            case 61:
                itemName = "Mana Pack I";
                break;
            case 62:
                itemName = "Energy Pack I";
                break;
            case 63:
                itemName = "Droid Fuel";
                break;
            case 64:
                itemName = "Anti-Poison";
                break;
            case 65:
                itemName = "Health Pack II";
                break;
            case 66:
                itemName = "Mana Pack II";
                break;
            case 67:
                itemName = "Energy Pack II";
                break;
            case 68:
                itemName = "Anti-Frost";
                break;
            case 69:
                itemName = "Anti-Heat";
                break;
            case 70:
                itemName = "Health Pack III";
                break;
            case 71:
                itemName = "Mana Pack III";
                break;
            case 72:
                itemName = "Energy Pack III";
                break;
            case 73:
                itemName = "Elixir";
                break;
            case 74:
                itemName = "Demonbrew";
                break;

            // The shard branch rolls only 86–88; the prisms at 89–91 are not produced by it.
            case 86:
                itemName = "Aetherlite Shard";
                break;
            case 87:
                itemName = "Darkened Shard";
                break;
            case 88:
                itemName = "Omega Shard";
                break;
            case 89:
                itemName = "Aetherlite Prism";
                break;
            case 90:
                itemName = "Darkened Prism";
                break;
            case 91:
                itemName = "Omega Prism";
                break;

            case 92: itemName = ""; break;
            case 93:
                itemName = "";
                break;
            case 94:
                itemName = "";
                break;
            case 95:
                itemName = "";
                break;
            case 96:
                itemName = "";
                break;
            case 97:
                itemName = "";
                break;
            case 98:
                itemName = "";
                break;
            case 99:
                itemName = "";
                break;
            case 100:
                itemName = "";
                break;
            // Emblems mirror the base families at +100 (101–106, 111–116, 121–126, 131–136), so an
            // emblem's name tracks its base item: 105 is Flame Emblem, matching 5, Flamethyst.
            case 101:
                itemName = "Planet Emblem";
                break;
            case 102:
                itemName = "Orichalcum Emblem";
                break;
            case 103:
                itemName = "Galacticite Emblem";
                break;
            case 104:
                itemName = "Zephyr Emblem";
                break;
            case 105:
                itemName = "Flame Emblem";
                break;
            case 106:
                itemName = "Existence Emblem";
                break;
            case 111:
                itemName = "Herb Emblem";
                break;
            case 112:
                itemName = "Shroom Emblem";
                break;
            case 113:
                itemName = "Seed Emblem";
                break;
            case 114:
                itemName = "Star Emblem";
                break;
            case 115:
                itemName = "Aether Emblem";
                break;
            case 116:
                itemName = "Chaos Emblem";
                break;

            // The +100 mirror of the 20 family.
            case 121:
                itemName = "Eyeball Emblem";
                break;
            case 122:
                itemName = "Claw Emblem";
                break;
            case 123:
                itemName = "Fragment Emblem";
                break;
            case 124:
                itemName = "Beast Emblem";
                break;
            case 125:
                itemName = "Shiny Emblem";
                break;
            case 126:
                itemName = "Ectoplasm Emblem";
                break;
            // The +100 mirror of the 30 family.
            case 131:
                itemName = "Flutterfly Emblem";
                break;
            case 132:
                itemName = "Beetle Emblem";
                break;
            case 133:
                itemName = "Ghast Emblem";
                break;
            case 134:
                itemName = "Thunderworm Emblem";
                break;
            case 135:
                itemName = "Glowfly Emblem";
                break;
            case 136:
                itemName = "Plasma Emblem";
                break;
            // The bonus band runs from 201 to 224, but the chalice's Random.Range(201, 221)
            // reaches only 201–220, so 221–224 never appear from it.
            case 201:
                itemName = "BonusVIT+";
                break;
            case 202:
                itemName = "BonusSTR+";
                break;
            case 203:
                itemName = "BonusDEX+";
                break;
            case 204:
                itemName = "BonusTEC+";
                break;
            case 205:
                itemName = "BonusMAG+";
                break;
            case 206:
                itemName = "BonusFTH+";
                break;
            case 207:
                itemName = "ResistHeat+";
                break;
            case 208:
                itemName = "ResistFrost+";
                break;
            case 209:
                itemName = "ResistPoison+";
                break;
            case 210:
                itemName = "ProjectileRange+";
                break;
            case 211:
                itemName = "CritRate+";
                break;
            case 212:
                itemName = "CritDmg+";
                break;
            case 213:
                itemName = "HealthRegen+";
                break;
            case 214:
                itemName = "ManaRegen+";
                break;
            case 215:
                itemName = "StaminaRegen+";
                break;
            case 216:
                itemName = "MoveSpeed+";
                break;
            case 217:
                itemName = "DashSpeed+";
                break;
            case 218:
                itemName = "JumpHeight+";
                break;
            case 219:
                itemName = "OreHarvest+";
                break;
            case 220:
                itemName = "PlantHarvest+";
                break;
            case 221:
                itemName = "MonsterDrops+";
                break;
            case 222:
                itemName = "BugHarvest+";
                break;
            case 223:
                itemName = "ExpBoost+";
                break;
            case 224:
                itemName = "CreditBoost+";
                break;

            // From 300 upward the ids are grouped by hundreds and fifties: a block of eight
            // (x00–x07 or x50–x57) followed by a single entry at +25. No chalice roll reaches this
            // high.
            case 300:
                itemName = "Aetherblade";
                break;
            case 301:
                itemName = "Bolt Edge";
                break;
            case 302:
                itemName = "Colossus";
                break;
            case 303:
                itemName = "Doomguard";
                break;
            case 304:
                itemName = "Gadget Saber";
                break;
            case 305:
                itemName = "Ragnarok";
                break;
            case 306:
                itemName = "Helswath";
                break;
            case 307:
                itemName = "Magemasher";
                break;

            case 325:
                itemName = "Glitterblade";
                break;

            //Spears
            case 350:
                // The block at 350, with its single extra entry at 375.
                itemName = "Aetherlance";
                break;
            case 351:
                itemName = "Runelance";
                break;
            case 352:
                itemName = "The Highwind";
                break;
            case 353:
                itemName = "Gallatria's Spire";
                break;
            case 354:
                itemName = "Abraxas";
                break;
            case 355:
                itemName = "Cain's Lance";
                break;
            case 356:
                itemName = "Dragon Tooth";
                break;
            case 357:
                itemName = "White Piercer";
                break;

            case 375:
                itemName = "Urugorak's Tooth";
                break;

            //Guns
            case 400:
                // The blocks at 400 and 450, each with a single entry at +25 (425 and 475).
                itemName = "Aethergun Mk.IV";
                break;
            case 401:
                itemName = "Arcfire";
                break;
            case 402:
                itemName = "Frost";
                break;
            case 403:
                itemName = "Vengeance";
                break;
            case 404:
                itemName = "Judgement";
                break;
            case 405:
                itemName = "Golden Eye";
                break;
            case 406:
                itemName = "Thrasher";
                break;
            case 407:
                itemName = "Athena XVI";
                break;

            case 425:
                itemName = "Plaguesteel";
                break;

            case 450:
                itemName = "Aethercannon";
                break;
            case 451:
                itemName = "Typhoon IX";
                break;
            case 452:
                itemName = "Auto Rifle";
                break;
            case 453:
                itemName = "Viking XXVII";
                break;
            case 454:
                itemName = "Bazooka";
                break;
            case 455:
                itemName = "The Wyvern";
                break;
            case 456:
                itemName = "Aqualung";
                break;
            case 457:
                itemName = "Heat Cannon";
                break;

            case 475:
                itemName = "Pirate Musket";
                break;

            //Staves
            case 500:
                // The blocks at 500 and 550, with extra entries at 525 and 575.
                itemName = "Mage Gauntlet";
                break;
            case 501:
                itemName = "Soul Reaver";
                break;
            case 502:
                itemName = "Flame Lash";
                break;
            case 503:
                itemName = "Wolt's Thunder";
                break;
            case 504:
                itemName = "Gaia's Gale";
                break;
            case 505:
                itemName = "Decimator";
                break;
            case 506:
                itemName = "Dargon Idol";
                break;
            case 507:
                itemName = "Red Lightning";
                break;

            case 525:
                itemName = "Shroomhazzard";
                break;

            case 550:
                itemName = "Aetherstaff";
                break;
            case 551:
                itemName = "Pyroclasm";
                break;
            case 552:
                itemName = "Astra";
                break;
            case 553:
                itemName = "Thornwall";
                break;
            case 554:
                itemName = "Seraphim";
                break;
            case 555:
                itemName = "Nirvana";
                break;
            case 556:
                itemName = "Conjurer's Staff";
                break;
            case 557:
                itemName = "Wraithslayer";
                break;

            case 575:
                itemName = "Hivemind Rod";
                break;

            //Shields
            case 600:
                // The block at 600, with 625 as its extra entry.
                itemName = "Aethershield";
                break;
            case 601:
                itemName = "Cadet Buckler";
                break;
            case 602:
                itemName = "Aegis";
                break;
            case 603:
                itemName = "Force Guard";
                break;
            case 604:
                itemName = "Gallatria Sigil";
                break;
            case 605:
                itemName = "Bolt Shield";
                break;
            case 606:
                itemName = "Inferno Shield";
                break;
            case 607:
                itemName = "Crest of Deephaven";
                break;

            case 625:
                itemName = "Scarab Shell";
                break;

            //helms
            case 700:
                // The 700 band breaks the block-of-eight layout: 700–714 run consecutively, then
                // 725–726, then 750–785.
                itemName = "Recruit Helm";
                break;
            case 701:
                itemName = "Dunerider Hood";
                break;
            case 702:
                itemName = "Nautilus Helm";
                break;
            case 703:
                itemName = "Vorpal Hood";
                break;
            case 704:
                itemName = "Titan Helm";
                break;
            case 705:
                itemName = "Isaac Helm";
                break;
            case 706:
                itemName = "Ultrom Helm";
                break;
            case 707:
                itemName = "Brute Helm";
                break;
            case 708:
                itemName = "Yoshimitsu Helm";
                break;
            case 709:
                itemName = "Ghost Helm";
                break;
            case 710:
                itemName = "Vigilante Helm";
                break;
            case 711:
                itemName = "Wraith Helm";
                break;
            case 712:
                itemName = "4th Age Helm [STR]";
                break;
            case 713:
                itemName = "4th Age Helm [DEX]";
                break;
            case 714:
                itemName = "4th Age Helm [MAG]";
                break;

            case 725:
                itemName = "Captain's Hat";
                break;
            case 726:
                itemName = "Urugorak's Hat";
                break;

            case 750:
                itemName = "Elite Helm";
                break;
            case 751:
                itemName = "Voyager Helm";
                break;
            case 752:
                itemName = "Siege Helm";
                break;
            case 753:
                itemName = "Krabshell Helm";
                break;
            case 754:
                itemName = "Dunecloth Helm";
                break;
            case 755:
                itemName = "Scorchtown Helm";
                break;
            case 756:
                itemName = "Leviathan Helm";
                break;
            case 757:
                itemName = "Kraken Helm";
                break;
            case 758:
                itemName = "Gaia Helm";
                break;
            case 759:
                itemName = "Ultima Helm";
                break;
            case 760:
                itemName = "Destruction Helm";
                break;
            case 761:
                itemName = "Ithaca's Helm";
                break;
            case 762:
                itemName = "Champion Helm";
                break;
            case 763:
                itemName = "Heroic Helm";
                break;
            case 764:
                itemName = "Deathgod Helm";
                break;
            case 765:
                itemName = "Shatterspell Helm";
                break;
            case 766:
                itemName = "Towermage Helm";
                break;
            case 767:
                itemName = "Deus Helm";
                break;
            case 768:
                itemName = "Plasma Helm";
                break;
            case 769:
                itemName = "Rapture Helm";
                break;
            case 770:
                itemName = "Firegod Helm";
                break;
            case 771:
                itemName = "Bruiser Helm";
                break;
            case 772:
                itemName = "Inferno Helm";
                break;
            case 773:
                itemName = "Ironforge Helm";
                break;
            case 774:
                itemName = "Yojimbo Helm";
                break;
            case 775:
                itemName = "Oni Helm";
                break;
            case 776:
                itemName = "Aku Helm";
                break;
            case 777:
                itemName = "Recon Helm";
                break;
            case 778:
                itemName = "Artillery Helm";
                break;
            case 779:
                itemName = "Helloworld Helm";
                break;
            case 780:
                itemName = "Darknight Helm";
                break;
            case 781:
                itemName = "Onslaught Helm";
                break;
            case 782:
                itemName = "Whitewhorl Helm";
                break;
            case 783:
                itemName = "Maelstrom Helm";
                break;
            case 784:
                itemName = "Ruin Helm";
                break;
            case 785:
                itemName = "Pyroclasm Helm";
                break;

            //armor
            case 800:
                // 800–812 pair by suffix with 700–712, and 850–885 pair with 750–785; for example,
                // 752 is Siege Helm and 852 is Siege Armor.
                itemName = "Recruit Armor";
                break;
            case 801:
                itemName = "Dunerider Armor";
                break;
            case 802:
                itemName = "Nautilus Armor";
                break;
            case 803:
                itemName = "Vorpal Armor";
                break;
            case 804:
                itemName = "Titan Armor";
                break;
            case 805:
                itemName = "Isaac Armor";
                break;
            case 806:
                itemName = "Ultrom Armor";
                break;
            case 807:
                itemName = "Brute Armor";
                break;
            case 808:
                itemName = "Yoshimitsu Armor";
                break;
            case 809:
                itemName = "Ghost Armor";
                break;
            case 810:
                itemName = "Vigilante Armor";
                break;
            case 811:
                itemName = "Wraith Armor";
                break;
            case 812:
                itemName = "4th Age Armor";
                break;

            case 850:
                itemName = "Elite Armor";
                break;
            case 851:
                itemName = "Voyager Armor";
                break;
            case 852:
                itemName = "Siege Armor";
                break;
            case 853:
                itemName = "Krabshell Armor";
                break;
            case 854:
                itemName = "Dunecloth Armor";
                break;
            case 855:
                itemName = "Scorchtown Armor";
                break;
            case 856:
                itemName = "Leviathan Armor";
                break;
            case 857:
                itemName = "Kraken Armor";
                break;
            case 858:
                itemName = "Gaia Armor";
                break;
            case 859:
                itemName = "Ultima Armor";
                break;
            case 860:
                itemName = "Destruction Armor";
                break;
            case 861:
                itemName = "Ithaca's Armor";
                break;
            case 862:
                itemName = "Champion Armor";
                break;
            case 863:
                itemName = "Heroic Armor";
                break;
            case 864:
                itemName = "Deathgod Armor";
                break;
            case 865:
                itemName = "Shatterspell Armor";
                break;
            case 866:
                itemName = "Towermage Armor";
                break;
            case 867:
                itemName = "Deus Armor";
                break;
            case 868:
                itemName = "Plasma Armor";
                break;
            case 869:
                itemName = "Rapture Armor";
                break;
            case 870:
                itemName = "Firegod Armor";
                break;
            case 871:
                itemName = "Bruiser Armor";
                break;
            case 872:
                itemName = "Inferno Armor";
                break;
            case 873:
                itemName = "Ironforge Armor";
                break;
            case 874:
                itemName = "Yojimbo Armor";
                break;
            case 875:
                itemName = "Oni Armor";
                break;
            case 876:
                itemName = "Aku Armor";
                break;
            case 877:
                itemName = "Recon Armor";
                break;
            case 878:
                itemName = "Artillery Armor";
                break;
            case 879:
                itemName = "Helloworld Armor";
                break;
            case 880:
                itemName = "Darknight Armor";
                break;
            case 881:
                itemName = "Onslaught Armor";
                break;
            case 882:
                itemName = "Whitewhorl Armor";
                break;
            case 883:
                itemName = "Maelstrom Armor";
                break;
            case 884:
                itemName = "Ruin Armor";
                break;
            case 885:
                itemName = "Pyroclasm Armor";
                break;

            // Ring ids run consecutively from 900 to 910.
            case 900:
                itemName = "Gallahad Ring";
                break;
            case 901:
                itemName = "Ezerius Ring";
                break;
            case 902:
                itemName = "Anelice Ring";
                break;
            case 903:
                itemName = "Gromwell Ring";
                break;
            case 904:
                itemName = "Brym Ring";
                break;
            case 905:
                itemName = "Falstadt Ring";
                break;
            case 906:
                itemName = "Roehn Ring";
                break;
            case 907:
                itemName = "Perceval Ring";
                break;
            case 908:
                itemName = "Owain Ring";
                break;
            case 909:
                itemName = "Tydus Ring";
                break;
            case 910:
                itemName = "Vaati Ring";
                break;

            //EPIC ITEMS
            case 1000:
                // The group at 1000–1005.
                itemName = "RCK 22";
                break;
            case 1001:
                itemName = "FLWR 08";
                break;
            case 1002:
                itemName = "BAT 17";
                break;
            case 1003:
                itemName = "OBSIDIAN 64";
                break;
            case 1004:
                itemName = "HELPR 55";
                break;
            case 1005:
                itemName = "GUARDIAN 07";
                break;
			
			//blocks
			
			case 2000:
				// Ids from 2000 up are spread across several hundreds: 2000s, 2100s, 2200, 2300
				// and 2400–2403.
				itemName = "Scrap Metal Block";
			break;
			case 2001:
				itemName = "Glass Block";
			break;
			case 2002:
				itemName = "Firesteel Block";
			break;
			
			// The 2100 group runs consecutively from 2100 to 2108.
			case 2100:
				itemName = "Storage Block";
			break;
			case 2101:
				itemName = "Forge Block";
			break;
			case 2102:
				itemName = "Emblem Block";
			break;
			case 2103:
				itemName = "Combat Block";
			break;
			case 2104:
				itemName = "Alchemy Block";
			break;
			case 2105:
				itemName = "Computer Block";
			break;
			case 2106:
				itemName = "Portal Block";
			break;
			case 2107:
				itemName = "Ship Droid Block";
			break;
			case 2108:
				itemName = "Door Block";
			break;
			
			case 2200:
				itemName = "Scrap Metal Wall";
			break;
			case 2300:
				itemName = "Scrap Metal Platform";
			break;
			
			case 2400:
				itemName = "Engine Block";
			break;
			
			case 2401:
				itemName = "Blue Light";
			break;
			
			case 2402:
				itemName = "Red Light";
			break;
			
			case 2403:
				itemName = "Spawn Location";
			break;
			
			// Card ids run from 2501 to 2538.
			case 2501: itemName = "Shmoo Card"; break;
			case 2502: itemName = "Eyepod Card"; break;
			case 2503: itemName = "Dunebug Card"; break;
			case 2504: itemName = "Worm Card"; break;
			case 2505: itemName = "Wasp Card"; break;
			case 2506: itemName = "Urugorak Card"; break;
			case 2507: itemName = "Sluglord Card"; break;
			case 2508: itemName = "Slugmother Card"; break;
			case 2509: itemName = "Chamcham Card"; break;
			case 2510: itemName = "Rhinobug Card"; break;
			case 2511: itemName = "Hivemind Card"; break;
			
			case 2512: itemName = "Glibglob Card"; break;
			case 2513: itemName = "Slime Card"; break;
			case 2514: itemName = "Rock Spider Card"; break;
			case 2515: itemName = "Sploopy Card"; break;
			case 2516: itemName = "Rock Scarab Card"; break;
			case 2517: itemName = "Shroom Card"; break;
			case 2518: itemName = "Blue Shroom Card"; break;
			case 2519: itemName = "Shroom Bully Card"; break;
			case 2520: itemName = "Relicfish Card"; break;
			case 2521: itemName = "Ancient Guard Card"; break;
			case 2522: itemName = "Ancient Beast Card"; break;
			
			case 2523: itemName = "Roach Card"; break;
			case 2524: itemName = "Ancient Golem Card"; break;
			case 2525: itemName = "Squirm Card"; break;
			case 2526: itemName = "Plague Caster Card"; break;
			case 2527: itemName = "Glitterbug Card"; break;
			case 2528: itemName = "Plaguebeast Card"; break;
			case 2529: itemName = "Space Pirate Card"; break;
			case 2530: itemName = "Wicked Card"; break;
			
			case 2531: itemName = "Wisp Card"; break;
			case 2532: itemName = "Yeti Card"; break;
			case 2533: itemName = "Mammoth Card"; break;
			case 2534: itemName = "Wyvern Card"; break;
			case 2535: itemName = "Lava Blob Card"; break;
			case 2536: itemName = "Fire Slime Card"; break;
			case 2537: itemName = "Lava Dragon Card"; break;
			
			case 2538: itemName = ""; break;
			
            // Any id without a case ends here. The initial label then reads just "+", and later
            // cycle labels are blank.
            default:
                itemName = string.Empty;
                break;
        }

        return itemName;
    }
}
