using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows five pre-rolled loot ids one after another until a player touches it, then drops the id on
/// show at that moment as a networked item.
/// </summary>
public class RuneChalice : MonoBehaviour
{
    public GameObject explode, txtDood, baseObj, icon;
    bool opened;
    public TextMesh[] txtValue = new TextMesh[2];
    int[] items = new int[5]; int value;
    int counter;
    Renderer r;

    /// <summary>
    /// Runs in one pass: nothing before the final yield waits, so the rolls, text and start of the
    /// cycle all happen inside the Awake call.
    /// </summary>
    IEnumerator InitializeItems()
    {
        int id = 0;
        for (int i = 0; i < 5; i++)
        {
            id = 0;
            // One roll of 0..99 picks the band. With challengeLevel 4, 0..11 gives a shard, 12..19
            // a bonus id, and the rest go to the 20% emblem roll or a plain material.
            int a = UnityEngine.Random.Range(0, 100);
            // Range with int bounds excludes the upper bound, so this yields 86, 87 or 88 only.
            if (a < GameScript.challengeLevel * 3)
                id = UnityEngine.Random.Range(86, 89);
            else if (a < GameScript.challengeLevel * 5)
                id = UnityEngine.Random.Range(201, 221);
            else if (UnityEngine.Random.Range(0, 100) < 20)
            {
                // b is 0, 10, 20 or 30, and c is 1..5, since 6 is excluded. The ids are 101..105,
                // 111..115, 121..125 and 131..135, so the x6 emblems never roll.
                int b = UnityEngine.Random.Range(0, 4) * 10;
                int c = UnityEngine.Random.Range(1, 6);
                id = b + c + 100;
            }
            else
            {
                // Same spread without the 100 offset: 1..5, 11..15, 21..25 and 31..35.
                int b = UnityEngine.Random.Range(0, 4) * 10;
                int c = UnityEngine.Random.Range(1, 6);
                id = b + c;
            }
            // Every slot gets an id. Nothing stops the same id from appearing in two slots.
            items[i] = id;
        }
        // This is cached here because ChaliceShift swaps the icon material through r and needs it
        // set before its first wait ends.
        r = icon.GetComponent<Renderer>();

        // counter is still 0 here, so this shows slot 0. Only this first label carries the "+"
        // prefix; later updates drop it.
        txtValue[0].text = "+" + GetItemName(items[counter]);
        // The two text meshes always hold the same string; every update copies slot 0 into slot 1.
        txtValue[1].text = txtValue[0].text;

        // Started only after items and r are filled, because the cycle reads both.
        StartCoroutine(ChaliceShift());

        yield return null;
    }

    void Awake()
    {
        StartCoroutine(InitializeItems());
    }

    string GetName(int a)
    {
        string b = string.Empty;
        switch (a)
        {
            case 0:
                b = "WEAPON";
                break;
            case 1:
                b = "SHIELD";
                break;
            case 2:
                b = "HELM";
                break;
            case 3:
                b = "ARMOR";
                break;
            case 4:
                b = "RING";
                break;
        }
        return b;
    }

    /// <summary>
    /// Slot 0 is first held on screen for 1.5 s. After that, each pass advances one slot and holds
    /// it 1 s, so the five slots repeat every 5 s.
    /// </summary>
    IEnumerator ChaliceShift()
    {
        yield return new WaitForSeconds(1f);
        // The material path is "i/i" followed by the numeric id. Each rollable id therefore needs
        // a matching material under Resources/i.
        r.material = Resources.Load("i/i" + items[counter]) as Material;
        txtValue[0].text = string.Empty + GetItemName(items[counter]);
        txtValue[1].text = txtValue[0].text;


        yield return new WaitForSeconds(0.5f);

        // opened is checked only between steps, so the loop runs at most one more second after
        // pickup and then stops. The sound and the animations in the loop play on each step.
        while (!opened)
        {
            GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/chalice2") as AudioClip, Menuu.soundLevel / 10f);

            // counter wraps over 0..4 to match the five-slot items array. It has to stay in range,
            // because OnTriggerEnter indexes items with it.
            counter++;
            if (counter > 4)
                counter = 0;
            r.material = Resources.Load("i/i" + items[counter]) as Material;
            txtValue[0].text = string.Empty + GetItemName(items[counter]);
            txtValue[1].text = txtValue[0].text;
            print("itemvalue: " + items[counter]);
            icon.GetComponent<Animation>().Play();
            baseObj.GetComponent<Animation>().Play();
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Reacts only to colliders on layer 8, and only once. opened both blocks a second drop and
    /// ends the ChaliceShift loop.
    /// </summary>
    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.layer == 8 && !opened)
        {
            // Read before opened is set, so the drop is the id currently on show.
            int itemID = items[counter];
            opened = true;
            icon.SetActive(false);
            Instantiate(explode, icon.transform.position, Quaternion.identity);
            // Only the fields of this Item are used, to fill the payload; the Item itself is not
            // kept.
            Item invItem = new Item(0, 1, 0, 0, 0, new int[3], new int[3]);

            // Payload order is fixed for the receiving Init: id, 1, exp, tier, corrupted, then
            // three aspects and three aspect levels, 11 ints in all.
            int[] iData1 = { itemID, 1, invItem.exp, invItem.tier, invItem.corrupted, 
                 invItem.aspect[0], invItem.aspect[1], invItem.aspect[2], 
                 invItem.aspectLvl[0], invItem.aspectLvl[1], invItem.aspectLvl[2] };

            // Spawned over the network in group 0 from the Resources prefab "i", so every peer
            // gets the object.
            GameObject item1 = (GameObject)Network.Instantiate(Resources.Load("i"), icon.transform.position, Quaternion.identity, 0);
            // AllBuffered stores the call, so players who join later also run Init with the same
            // data. The int array is wrapped in object[] so it arrives as one argument.
            item1.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, new object[] { iData1 });
            GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter") as AudioClip, Menuu.soundLevel / 10f);
            baseObj.GetComponent<Animation>().Play();
            // Only the first label is hidden.
            txtValue[0].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Maps an item id to its display name; ids that are not listed return an empty string. The
    /// chalice itself only ever rolls 1..35, 86..88, 101..135 and 201..220.
    /// </summary>
    string GetItemName(int id)
    {
        string a;
        switch (id)
        {
            case 1:
                a = "Planet Stone";
                break;
            case 2:
                a = "Orichalcum";
                break;
            case 3:
                a = "Galacticite";
                break;
            case 4:
                a = "Zephyr";
                break;
            case 5:
                a = "Flamethyst";
                break;
            case 6:
                a = "Existence Gem";
                break;
            case 11:
                a = "Tasty Herb";
                break;
            case 12:
                a = "Glowshroom";
                break;
            case 13:
                a = "Spicy Seed";
                break;
            case 14:
                a = "Star Fruit";
                break;
            case 15:
                a = "Aether Bulb";
                break;
            case 16:
                a = "Chaos Leaf";
                break;
            case 21:
                a = "Creature Eyeball";
                break;
            case 22:
                a = "Monster Claw";
                break;
            case 23:
                a = "Chitin Fragment";
                break;
            case 24:
                a = "Beast Heart";
                break;
            case 25:
                a = "Shiny Scale";
                break;
            case 26:
                a = "Ectoplasm";
                break;
            case 31:
                a = "Flutterfly";
                break;
            case 32:
                a = "Dung Beetle";
                break;
            case 33:
                a = "Ghast Bug";
                break;
            case 34:
                a = "Thunderworm";
                break;
            case 35:
                a = "Glowfly";
                break;
            case 36:
                a = "Plasma Moth";
                break;

            case 50:
                a = "Glob of Aether";
                break;
            case 51:
                a = "World Fragment";
                break;
            case 52:
                a = "Credit";
                break;
            case 53:
                a = "Ashen Dust";
                break;
            case 54:
                a = "Mystery Gift";
                break;
            case 55:
                a = "Ion Ticket";
                break;
            case 56:
                a = "Lightsworn Crystal";
                break;
            case 57:
                a = "Scrap Metal";
                break;
            case 60:
                a = "Health Pack I";
                break;
            case 61:
                a = "Mana Pack I";
                break;
            case 62:
                a = "Energy Pack I";
                break;
            case 63:
                a = "Droid Fuel";
                break;
            case 64:
                a = "Anti-Poison";
                break;
            case 65:
                a = "Health Pack II";
                break;
            case 66:
                a = "Mana Pack II";
                break;
            case 67:
                a = "Energy Pack II";
                break;
            case 68:
                a = "Anti-Frost";
                break;
            case 69:
                a = "Anti-Heat";
                break;
            case 70:
                a = "Health Pack III";
                break;
            case 71:
                a = "Mana Pack III";
                break;
            case 72:
                a = "Energy Pack III";
                break;
            case 73:
                a = "Elixir";
                break;
            case 74:
                a = "Demonbrew";
                break;

            case 86:
                a = "Aetherlite Shard";
                break;
            case 87:
                a = "Darkened Shard";
                break;
            case 88:
                a = "Omega Shard";
                break;
            case 89:
                a = "Aetherlite Prism";
                break;
            case 90:
                a = "Darkened Prism";
                break;
            case 91:
                a = "Omega Prism";
                break;

            case 92: a = ""; break;
            case 93:
                a = "";
                break;
            case 94:
                a = "";
                break;
            case 95:
                a = "";
                break;
            case 96:
                a = "";
                break;
            case 97:
                a = "";
                break;
            case 98:
                a = "";
                break;
            case 99:
                a = "";
                break;
            case 100:
                a = "";
                break;
            case 101:
                a = "Planet Emblem";
                break;
            case 102:
                a = "Orichalcum Emblem";
                break;
            case 103:
                a = "Galacticite Emblem";
                break;
            case 104:
                a = "Zephyr Emblem";
                break;
            case 105:
                a = "Flame Emblem";
                break;
            case 106:
                a = "Existence Emblem";
                break;
            case 111:
                a = "Herb Emblem";
                break;
            case 112:
                a = "Shroom Emblem";
                break;
            case 113:
                a = "Seed Emblem";
                break;
            case 114:
                a = "Star Emblem";
                break;
            case 115:
                a = "Aether Emblem";
                break;
            case 116:
                a = "Chaos Emblem";
                break;

            case 121:
                a = "Eyeball Emblem";
                break;
            case 122:
                a = "Claw Emblem";
                break;
            case 123:
                a = "Fragment Emblem";
                break;
            case 124:
                a = "Beast Emblem";
                break;
            case 125:
                a = "Shiny Emblem";
                break;
            case 126:
                a = "Ectoplasm Emblem";
                break;
            case 131:
                a = "Flutterfly Emblem";
                break;
            case 132:
                a = "Beetle Emblem";
                break;
            case 133:
                a = "Ghast Emblem";
                break;
            case 134:
                a = "Thunderworm Emblem";
                break;
            case 135:
                a = "Glowfly Emblem";
                break;
            case 136:
                a = "Plasma Emblem";
                break;
            case 201:
                a = "BonusVIT+";
                break;
            case 202:
                a = "BonusSTR+";
                break;
            case 203:
                a = "BonusDEX+";
                break;
            case 204:
                a = "BonusTEC+";
                break;
            case 205:
                a = "BonusMAG+";
                break;
            case 206:
                a = "BonusFTH+";
                break;
            case 207:
                a = "ResistHeat+";
                break;
            case 208:
                a = "ResistFrost+";
                break;
            case 209:
                a = "ResistPoison+";
                break;
            case 210:
                a = "ProjectileRange+";
                break;
            case 211:
                a = "CritRate+";
                break;
            case 212:
                a = "CritDmg+";
                break;
            case 213:
                a = "HealthRegen+";
                break;
            case 214:
                a = "ManaRegen+";
                break;
            case 215:
                a = "StaminaRegen+";
                break;
            case 216:
                a = "MoveSpeed+";
                break;
            case 217:
                a = "DashSpeed+";
                break;
            case 218:
                a = "JumpHeight+";
                break;
            case 219:
                a = "OreHarvest+";
                break;
            case 220:
                a = "PlantHarvest+";
                break;
            case 221:
                a = "MonsterDrops+";
                break;
            case 222:
                a = "BugHarvest+";
                break;
            case 223:
                a = "ExpBoost+";
                break;
            case 224:
                a = "CreditBoost+";
                break;

            case 300:
                a = "Aetherblade";
                break;
            case 301:
                a = "Bolt Edge";
                break;
            case 302:
                a = "Colossus";
                break;
            case 303:
                a = "Doomguard";
                break;
            case 304:
                a = "Gadget Saber";
                break;
            case 305:
                a = "Ragnarok";
                break;
            case 306:
                a = "Helswath";
                break;
            case 307:
                a = "Magemasher";
                break;

            case 325:
                a = "Glitterblade";
                break;

            //Spears
            case 350:
                a = "Aetherlance";
                break;
            case 351:
                a = "Runelance";
                break;
            case 352:
                a = "The Highwind";
                break;
            case 353:
                a = "Gallatria's Spire";
                break;
            case 354:
                a = "Abraxas";
                break;
            case 355:
                a = "Cain's Lance";
                break;
            case 356:
                a = "Dragon Tooth";
                break;
            case 357:
                a = "White Piercer";
                break;

            case 375:
                a = "Urugorak's Tooth";
                break;

            //Guns
            case 400:
                a = "Aethergun Mk.IV";
                break;
            case 401:
                a = "Arcfire";
                break;
            case 402:
                a = "Frost";
                break;
            case 403:
                a = "Vengeance";
                break;
            case 404:
                a = "Judgement";
                break;
            case 405:
                a = "Golden Eye";
                break;
            case 406:
                a = "Thrasher";
                break;
            case 407:
                a = "Athena XVI";
                break;

            case 425:
                a = "Plaguesteel";
                break;

            case 450:
                a = "Aethercannon";
                break;
            case 451:
                a = "Typhoon IX";
                break;
            case 452:
                a = "Auto Rifle";
                break;
            case 453:
                a = "Viking XXVII";
                break;
            case 454:
                a = "Bazooka";
                break;
            case 455:
                a = "The Wyvern";
                break;
            case 456:
                a = "Aqualung";
                break;
            case 457:
                a = "Heat Cannon";
                break;

            case 475:
                a = "Pirate Musket";
                break;

            //Staves
            case 500:
                a = "Mage Gauntlet";
                break;
            case 501:
                a = "Soul Reaver";
                break;
            case 502:
                a = "Flame Lash";
                break;
            case 503:
                a = "Wolt's Thunder";
                break;
            case 504:
                a = "Gaia's Gale";
                break;
            case 505:
                a = "Decimator";
                break;
            case 506:
                a = "Dargon Idol";
                break;
            case 507:
                a = "Red Lightning";
                break;

            case 525:
                a = "Shroomhazzard";
                break;

            case 550:
                a = "Aetherstaff";
                break;
            case 551:
                a = "Pyroclasm";
                break;
            case 552:
                a = "Astra";
                break;
            case 553:
                a = "Thornwall";
                break;
            case 554:
                a = "Seraphim";
                break;
            case 555:
                a = "Nirvana";
                break;
            case 556:
                a = "Conjurer's Staff";
                break;
            case 557:
                a = "Wraithslayer";
                break;

            case 575:
                a = "Hivemind Rod";
                break;

            //Shields
            case 600:
                a = "Aethershield";
                break;
            case 601:
                a = "Cadet Buckler";
                break;
            case 602:
                a = "Aegis";
                break;
            case 603:
                a = "Force Guard";
                break;
            case 604:
                a = "Gallatria Sigil";
                break;
            case 605:
                a = "Bolt Shield";
                break;
            case 606:
                a = "Inferno Shield";
                break;
            case 607:
                a = "Crest of Deephaven";
                break;

            case 625:
                a = "Scarab Shell";
                break;

            //helms
            case 700:
                a = "Recruit Helm";
                break;
            case 701:
                a = "Dunerider Hood";
                break;
            case 702:
                a = "Nautilus Helm";
                break;
            case 703:
                a = "Vorpal Hood";
                break;
            case 704:
                a = "Titan Helm";
                break;
            case 705:
                a = "Isaac Helm";
                break;
            case 706:
                a = "Ultrom Helm";
                break;
            case 707:
                a = "Brute Helm";
                break;
            case 708:
                a = "Yoshimitsu Helm";
                break;
            case 709:
                a = "Ghost Helm";
                break;
            case 710:
                a = "Vigilante Helm";
                break;
            case 711:
                a = "Wraith Helm";
                break;
            case 712:
                a = "4th Age Helm [STR]";
                break;
            case 713:
                a = "4th Age Helm [DEX]";
                break;
            case 714:
                a = "4th Age Helm [MAG]";
                break;

            case 725:
                a = "Captain's Hat";
                break;
            case 726:
                a = "Urugorak's Hat";
                break;

            case 750:
                a = "Elite Helm";
                break;
            case 751:
                a = "Voyager Helm";
                break;
            case 752:
                a = "Siege Helm";
                break;
            case 753:
                a = "Krabshell Helm";
                break;
            case 754:
                a = "Dunecloth Helm";
                break;
            case 755:
                a = "Scorchtown Helm";
                break;
            case 756:
                a = "Leviathan Helm";
                break;
            case 757:
                a = "Kraken Helm";
                break;
            case 758:
                a = "Gaia Helm";
                break;
            case 759:
                a = "Ultima Helm";
                break;
            case 760:
                a = "Destruction Helm";
                break;
            case 761:
                a = "Ithaca's Helm";
                break;
            case 762:
                a = "Champion Helm";
                break;
            case 763:
                a = "Heroic Helm";
                break;
            case 764:
                a = "Deathgod Helm";
                break;
            case 765:
                a = "Shatterspell Helm";
                break;
            case 766:
                a = "Towermage Helm";
                break;
            case 767:
                a = "Deus Helm";
                break;
            case 768:
                a = "Plasma Helm";
                break;
            case 769:
                a = "Rapture Helm";
                break;
            case 770:
                a = "Firegod Helm";
                break;
            case 771:
                a = "Bruiser Helm";
                break;
            case 772:
                a = "Inferno Helm";
                break;
            case 773:
                a = "Ironforge Helm";
                break;
            case 774:
                a = "Yojimbo Helm";
                break;
            case 775:
                a = "Oni Helm";
                break;
            case 776:
                a = "Aku Helm";
                break;
            case 777:
                a = "Recon Helm";
                break;
            case 778:
                a = "Artillery Helm";
                break;
            case 779:
                a = "Helloworld Helm";
                break;
            case 780:
                a = "Darknight Helm";
                break;
            case 781:
                a = "Onslaught Helm";
                break;
            case 782:
                a = "Whitewhorl Helm";
                break;
            case 783:
                a = "Maelstrom Helm";
                break;
            case 784:
                a = "Ruin Helm";
                break;
            case 785:
                a = "Pyroclasm Helm";
                break;

            //armor
            case 800:
                a = "Recruit Armor";
                break;
            case 801:
                a = "Dunerider Armor";
                break;
            case 802:
                a = "Nautilus Armor";
                break;
            case 803:
                a = "Vorpal Armor";
                break;
            case 804:
                a = "Titan Armor";
                break;
            case 805:
                a = "Isaac Armor";
                break;
            case 806:
                a = "Ultrom Armor";
                break;
            case 807:
                a = "Brute Armor";
                break;
            case 808:
                a = "Yoshimitsu Armor";
                break;
            case 809:
                a = "Ghost Armor";
                break;
            case 810:
                a = "Vigilante Armor";
                break;
            case 811:
                a = "Wraith Armor";
                break;
            case 812:
                a = "4th Age Armor";
                break;

            case 850:
                a = "Elite Armor";
                break;
            case 851:
                a = "Voyager Armor";
                break;
            case 852:
                a = "Siege Armor";
                break;
            case 853:
                a = "Krabshell Armor";
                break;
            case 854:
                a = "Dunecloth Armor";
                break;
            case 855:
                a = "Scorchtown Armor";
                break;
            case 856:
                a = "Leviathan Armor";
                break;
            case 857:
                a = "Kraken Armor";
                break;
            case 858:
                a = "Gaia Armor";
                break;
            case 859:
                a = "Ultima Armor";
                break;
            case 860:
                a = "Destruction Armor";
                break;
            case 861:
                a = "Ithaca's Armor";
                break;
            case 862:
                a = "Champion Armor";
                break;
            case 863:
                a = "Heroic Armor";
                break;
            case 864:
                a = "Deathgod Armor";
                break;
            case 865:
                a = "Shatterspell Armor";
                break;
            case 866:
                a = "Towermage Armor";
                break;
            case 867:
                a = "Deus Armor";
                break;
            case 868:
                a = "Plasma Armor";
                break;
            case 869:
                a = "Rapture Armor";
                break;
            case 870:
                a = "Firegod Armor";
                break;
            case 871:
                a = "Bruiser Armor";
                break;
            case 872:
                a = "Inferno Armor";
                break;
            case 873:
                a = "Ironforge Armor";
                break;
            case 874:
                a = "Yojimbo Armor";
                break;
            case 875:
                a = "Oni Armor";
                break;
            case 876:
                a = "Aku Armor";
                break;
            case 877:
                a = "Recon Armor";
                break;
            case 878:
                a = "Artillery Armor";
                break;
            case 879:
                a = "Helloworld Armor";
                break;
            case 880:
                a = "Darknight Armor";
                break;
            case 881:
                a = "Onslaught Armor";
                break;
            case 882:
                a = "Whitewhorl Armor";
                break;
            case 883:
                a = "Maelstrom Armor";
                break;
            case 884:
                a = "Ruin Armor";
                break;
            case 885:
                a = "Pyroclasm Armor";
                break;

            case 900:
                a = "Gallahad Ring";
                break;
            case 901:
                a = "Ezerius Ring";
                break;
            case 902:
                a = "Anelice Ring";
                break;
            case 903:
                a = "Gromwell Ring";
                break;
            case 904:
                a = "Brym Ring";
                break;
            case 905:
                a = "Falstadt Ring";
                break;
            case 906:
                a = "Roehn Ring";
                break;
            case 907:
                a = "Perceval Ring";
                break;
            case 908:
                a = "Owain Ring";
                break;
            case 909:
                a = "Tydus Ring";
                break;
            case 910:
                a = "Vaati Ring";
                break;

            //EPIC ITEMS
            case 1000:
                a = "RCK 22";
                break;
            case 1001:
                a = "FLWR 08";
                break;
            case 1002:
                a = "BAT 17";
                break;
            case 1003:
                a = "OBSIDIAN 64";
                break;
            case 1004:
                a = "HELPR 55";
                break;
            case 1005:
                a = "GUARDIAN 07";
                break;
			
			//blocks
			
			case 2000:
				a = "Scrap Metal Block";
			break;
			case 2001:
				a = "Glass Block";
			break;
			case 2002:
				a = "Firesteel Block";
			break;
			
			case 2100:
				a = "Storage Block";
			break;
			case 2101:
				a = "Forge Block";
			break;
			case 2102:
				a = "Emblem Block";
			break;
			case 2103:
				a = "Combat Block";
			break;
			case 2104:
				a = "Alchemy Block";
			break;
			case 2105:
				a = "Computer Block";
			break;
			case 2106:
				a = "Portal Block";
			break;
			case 2107:
				a = "Ship Droid Block";
			break;
			case 2108:
				a = "Door Block";
			break;
			
			case 2200:
				a = "Scrap Metal Wall";
			break;
			case 2300:
				a = "Scrap Metal Platform";
			break;
			
			case 2400:
				a = "Engine Block";
			break;
			
			case 2401:
				a = "Blue Light";
			break;
			
			case 2402:
				a = "Red Light";
			break;
			
			case 2403:
				a = "Spawn Location";
			break;
			
			case 2501: a = "Shmoo Card"; break;
			case 2502: a = "Eyepod Card"; break;
			case 2503: a = "Dunebug Card"; break;
			case 2504: a = "Worm Card"; break;
			case 2505: a = "Wasp Card"; break;
			case 2506: a = "Urugorak Card"; break;
			case 2507: a = "Sluglord Card"; break;
			case 2508: a = "Slugmother Card"; break;
			case 2509: a = "Chamcham Card"; break;
			case 2510: a = "Rhinobug Card"; break;
			case 2511: a = "Hivemind Card"; break;
			
			case 2512: a = "Glibglob Card"; break;
			case 2513: a = "Slime Card"; break;
			case 2514: a = "Rock Spider Card"; break;
			case 2515: a = "Sploopy Card"; break;
			case 2516: a = "Rock Scarab Card"; break;
			case 2517: a = "Shroom Card"; break;
			case 2518: a = "Blue Shroom Card"; break;
			case 2519: a = "Shroom Bully Card"; break;
			case 2520: a = "Relicfish Card"; break;
			case 2521: a = "Ancient Guard Card"; break;
			case 2522: a = "Ancient Beast Card"; break;
			
			case 2523: a = "Roach Card"; break;
			case 2524: a = "Ancient Golem Card"; break;
			case 2525: a = "Squirm Card"; break;
			case 2526: a = "Plague Caster Card"; break;
			case 2527: a = "Glitterbug Card"; break;
			case 2528: a = "Plaguebeast Card"; break;
			case 2529: a = "Space Pirate Card"; break;
			case 2530: a = "Wicked Card"; break;
			
			case 2531: a = "Wisp Card"; break;
			case 2532: a = "Yeti Card"; break;
			case 2533: a = "Mammoth Card"; break;
			case 2534: a = "Wyvern Card"; break;
			case 2535: a = "Lava Blob Card"; break;
			case 2536: a = "Fire Slime Card"; break;
			case 2537: a = "Lava Dragon Card"; break;
			
			case 2538: a = ""; break;
			
            default:
                a = string.Empty;
                break;
        }

        return a;
    }
}
