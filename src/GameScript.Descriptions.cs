/*
 * Turns numeric ids into display text for items, races, augments and uniforms through four
 * separate switch lookups on the shared GameScript partial class. None of them reads or writes a
 * field, so they keep no state, have no side effects and can be called in any order. Ids without a
 * named entry give an empty string, except in GetRaceName, which returns "???" for ids past its
 * table. Item texts carry their own \n line breaks, and the amounts they quote are only text here.
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// Returns the text for an item id. Ids fall into blocks: 1–40 loot, 44–74 single items, 86–91
	/// forge materials, 101–140 tokens, 201–224 gear mods, 1000–1005 droids, 2501–2545 cards and
	/// 2600–2611 badges. Any id not listed gets the empty string from default. The method only
	/// builds text and applies none of the effects it describes.
	/// </summary>
	string GetItemDesc(int id) {
		string desc;
		switch (id) {
		// Id 0 gives the same empty string as an unlisted id, so the result alone does not tell id
		// 0 apart from a gap in the table.
		case 0:
			desc = string.Empty;
			break;
		// Ids 1–40 are four runs of ten loot kinds, in this order: ore, plant, monster part, bug.
		// The tier is ((id - 1) % 10) + 1 and the kind index is (id - 1) / 10. For id 27 that
		// gives 26 % 10 + 1 = 7 and 26 / 10 = 2, which is MONSTER PART, TIER 7.
		case 1:
			desc = "LOOT - ORE\nTIER: 1";
			break;
		case 2:
			desc = "LOOT - ORE\nTIER: 2";
			break;
		case 3:
			desc = "LOOT - ORE\nTIER: 3";
			break;
		case 4:
			desc = "LOOT - ORE\nTIER: 4";
			break;
		case 5:
			desc = "LOOT - ORE\nTIER: 5";
			break;
		case 6:
			desc = "LOOT - ORE\nTIER: 6";
			break;
		case 7:
			desc = "LOOT - ORE\nTIER: 7";
			break;
		case 8:
			desc = "LOOT - ORE\nTIER: 8";
			break;
		case 9:
			desc = "LOOT - ORE\nTIER: 9";
			break;
		case 10:
			desc = "LOOT - ORE\nTIER: 10";
			break;
		// Start of the plant run. Id 11 gives (10 % 10) + 1 = tier 1, and id 20 closes the run at
		// tier 10.
		case 11:
			desc = "LOOT - PLANT\nTIER: 1";
			break;
		case 12:
			desc = "LOOT - PLANT\nTIER: 2";
			break;
		case 13:
			desc = "LOOT - PLANT\nTIER: 3";
			break;
		case 14:
			desc = "LOOT - PLANT\nTIER: 4";
			break;
		case 15:
			desc = "LOOT - PLANT\nTIER: 5";
			break;
		case 16:
			desc = "LOOT - PLANT\nTIER: 6";
			break;
		case 17:
			desc = "LOOT - PLANT\nTIER: 7";
			break;
		case 18:
			desc = "LOOT - PLANT\nTIER: 8";
			break;
		case 19:
			desc = "LOOT - PLANT\nTIER: 9";
			break;
		case 20:
			desc = "LOOT - PLANT\nTIER: 10";
			break;
		// Start of the monster part run. Id 21 maps back to tier 1 by the same formula.
		case 21:
			desc = "LOOT - MONSTER PART\nTIER: 1";
			break;
		case 22:
			desc = "LOOT - MONSTER PART\nTIER: 2";
			break;
		case 23:
			desc = "LOOT - MONSTER PART\nTIER: 3";
			break;
		case 24:
			desc = "LOOT - MONSTER PART\nTIER: 4";
			break;
		case 25:
			desc = "LOOT - MONSTER PART\nTIER: 5";
			break;
		case 26:
			desc = "LOOT - MONSTER PART\nTIER: 6";
			break;
		case 27:
			desc = "LOOT - MONSTER PART\nTIER: 7";
			break;
		case 28:
			desc = "LOOT - MONSTER PART\nTIER: 8";
			break;
		case 29:
			desc = "LOOT - MONSTER PART\nTIER: 9";
			break;
		case 30:
			desc = "LOOT - MONSTER PART\nTIER: 10";
			break;
		// Start of the bug run, the last kind of loot, ending at id 40 with TIER 10. Ids 41–43
		// have no case and get the empty default.
		case 31:
			desc = "LOOT - BUG\nTIER: 1";
			break;
		case 32:
			desc = "LOOT - BUG\nTIER: 2";
			break;
		case 33:
			desc = "LOOT - BUG\nTIER: 3";
			break;
		case 34:
			desc = "LOOT - BUG\nTIER: 4";
			break;
		case 35:
			desc = "LOOT - BUG\nTIER: 5";
			break;
		case 36:
			desc = "LOOT - BUG\nTIER: 6";
			break;
		case 37:
			desc = "LOOT - BUG\nTIER: 7";
			break;
		case 38:
			desc = "LOOT - BUG\nTIER: 8";
			break;
		case 39:
			desc = "LOOT - BUG\nTIER: 9";
			break;
		case 40:
			desc = "LOOT - BUG\nTIER: 10";
			break;
		// Ids 44, 48 and 55 share one portal wording and differ only in the destination. The count
		// of 3 uses is display text only.
		case 44:
			desc = "Grants 3 portal uses\nto Forbidden Arena.";
			break;
		// Id 45 has no case, so it falls to the empty default between 44 and 46.
		case 46:
			desc = "QUEST ITEM\nActivate near Captain\nAtlas.";
			break;
		case 47:
			desc = "Use for a random\nmessage and animation.";
			break;
		case 48:
			desc = "Grants 3 portal uses\nto Old Earth.";
			break;
		case 49:
			// Each \n starts a new line of the shown text. No line in this method's strings runs
			// past 23 characters, so new text kept within that width matches the rest.
			desc = "Symbol of experience.\nUsed for purchasing\nspecial items.";
			break;
		case 50:
			desc = "Consume to gain a\nrandom amount of\nEXP.";
			break;
		case 51:
			desc = "A unique form of\ncurrency.";
			break;
		case 52:
			desc = "The Galaxy's primary\nform of currency.";
			break;
		case 53:
			desc = "Alchemy gone wrong.\nCan be sold for a lot\nof credits!";
			break;
		case 54:
			desc = "Open to get a random\ngift!";
			break;
		case 55:
			desc = "Grants 3 portal uses\nto Mech City.";
			break;
		case 56:
			desc = "Use to sacrifice\nyourself & unlock a\npowerful being.";
			break;
		case 57:
			desc = "Pieces of scrap.\nUsed to build things.";
			break;
		case 58:
			desc = "Open to get a random\nepic gift!";
			break;
		case 59:
			desc = "Symbol of vast wealth.\nUsed for purchasing\nspecial items.";
			break;
		// Ids 60–73 are consumables. The amounts they show, such as 2 HP here, are only words in a
		// string, and this method applies none of them.
		case 60:
			desc = "Restores 2 HP.";
			break;
		case 61:
			desc = "Restores 5 Mana.";
			break;
		case 62:
			desc = "Restores 10 Stamina.";
			break;
		case 63:
			desc = "Restores Droid Fuel.";
			break;
		case 64:
			desc = "Reduce Poison by\n50%.";
			break;
		case 65:
			desc = "Restores 5 HP.";
			break;
		case 66:
			desc = "Restores 15 Mana.";
			break;
		case 67:
			desc = "Restores 30 Stamina.";
			break;
		case 68:
			desc = "Reduces Frost.";
			break;
		case 69:
			desc = "Reduces Heat.";
			break;
		case 70:
			desc = "Restores 12 Health.";
			break;
		case 71:
			desc = "Restores 30 Mana.";
			break;
		case 72:
			desc = "Restores 100 Stamina.";
			break;
		// The text for id 73 repeats the amounts given separately for ids 70, 71 and 72, so a
		// change to any of those three numbers has to be copied here too.
		case 73:
			desc = "Restores 12 Health,\n30 Mana, and 100\nStamina.";
			break;
		case 74:
			desc = "Grants access to\nthe Demon Planet.";
			break;
		// Ids 75–85 have no case and fall to the default. Ids 86–88 share one text and 89–91 share
		// another, so the text alone cannot tell the ids in each trio apart.
		case 86:
			desc = "Used to forge\nPrisms at Mech city.";
			break;
		case 87:
			desc = "Used to forge\nPrisms at Mech city.";
			break;
		case 88:
			desc = "Used to forge\nPrisms at Mech city.";
			break;
		case 89:
			desc = "Used to forge Ultimate\nGear at Mech City.";
			break;
		case 90:
			desc = "Used to forge Ultimate\nGear at Mech City.";
			break;
		case 91:
			desc = "Used to forge Ultimate\nGear at Mech City.";
			break;
		// Tokens span ids 101–140 in four runs of ten with identical wording. The tier shown is
		// ((id - 1) % 10) + 1, so 101, 111, 121 and 131 all read Tier 1, and 117 reads Tier 7.
		case 101:
			desc = "Tier 1.\nA shiny Token. Used\nto forge items.";
			break;
		case 102:
			desc = "Tier 2.\nA shiny Token. Used\nto forge items.";
			break;
		case 103:
			desc = "Tier 3.\nA shiny Token. Used\nto forge items.";
			break;
		case 104:
			desc = "Tier 4.\nA shiny Token. Used\nto forge items.";
			break;
		case 105:
			desc = "Tier 5.\nA shiny Token. Used\nto forge items.";
			break;
		case 106:
			desc = "Tier 6.\nA shiny Token. Used\nto forge items.";
			break;
		case 107:
			desc = "Tier 7.\nA shiny Token. Used\nto forge items.";
			break;
		case 108:
			desc = "Tier 8.\nA shiny Token. Used\nto forge items.";
			break;
		case 109:
			desc = "Tier 9.\nA shiny Token. Used\nto forge items.";
			break;
		case 110:
			desc = "Tier 10.\nA shiny Token. Used\nto forge items.";
			break;
		// The second token run begins here; tiers restart at 1 and each text matches the first
		// run's text for the same tier.
		case 111:
			desc = "Tier 1.\nA shiny Token. Used\nto forge items.";
			break;
		case 112:
			desc = "Tier 2.\nA shiny Token. Used\nto forge items.";
			break;
		case 113:
			desc = "Tier 3.\nA shiny Token. Used\nto forge items.";
			break;
		case 114:
			desc = "Tier 4.\nA shiny Token. Used\nto forge items.";
			break;
		case 115:
			desc = "Tier 5.\nA shiny Token. Used\nto forge items.";
			break;
		case 116:
			desc = "Tier 6.\nA shiny Token. Used\nto forge items.";
			break;
		case 117:
			desc = "Tier 7.\nA shiny Token. Used\nto forge items.";
			break;
		case 118:
			desc = "Tier 8.\nA shiny Token. Used\nto forge items.";
			break;
		case 119:
			desc = "Tier 9.\nA shiny Token. Used\nto forge items.";
			break;
		case 120:
			desc = "Tier 10.\nA shiny Token. Used\nto forge items.";
			break;
		// The third token run begins here and has the same tier-to-text pattern as 101–110.
		case 121:
			desc = "Tier 1.\nA shiny Token. Used\nto forge items.";
			break;
		case 122:
			desc = "Tier 2.\nA shiny Token. Used\nto forge items.";
			break;
		case 123:
			desc = "Tier 3.\nA shiny Token. Used\nto forge items.";
			break;
		case 124:
			desc = "Tier 4.\nA shiny Token. Used\nto forge items.";
			break;
		case 125:
			desc = "Tier 5.\nA shiny Token. Used\nto forge items.";
			break;
		case 126:
			desc = "Tier 6.\nA shiny Token. Used\nto forge items.";
			break;
		case 127:
			desc = "Tier 7.\nA shiny Token. Used\nto forge items.";
			break;
		case 128:
			desc = "Tier 8.\nA shiny Token. Used\nto forge items.";
			break;
		case 129:
			desc = "Tier 9.\nA shiny Token. Used\nto forge items.";
			break;
		case 130:
			desc = "Tier 10.\nA shiny Token. Used\nto forge items.";
			break;
		// The fourth and last token run ends at id 140. Ids 141–200 have no case and fall to the
		// default.
		case 131:
			desc = "Tier 1.\nA shiny Token. Used\nto forge items.";
			break;
		case 132:
			desc = "Tier 2.\nA shiny Token. Used\nto forge items.";
			break;
		case 133:
			desc = "Tier 3.\nA shiny Token. Used\nto forge items.";
			break;
		case 134:
			desc = "Tier 4.\nA shiny Token. Used\nto forge items.";
			break;
		case 135:
			desc = "Tier 5.\nA shiny Token. Used\nto forge items.";
			break;
		case 136:
			desc = "Tier 6.\nA shiny Token. Used\nto forge items.";
			break;
		case 137:
			desc = "Tier 7.\nA shiny Token. Used\nto forge items.";
			break;
		case 138:
			desc = "Tier 8.\nA shiny Token. Used\nto forge items.";
			break;
		case 139:
			desc = "Tier 9.\nA shiny Token. Used\nto forge items.";
			break;
		case 140:
			desc = "Tier 10.\nA shiny Token. Used\nto forge items.";
			break;
		// All 24 gear mod ids, 201 through 224, return this one text, so the description does not
		// tell mods apart.
		case 201:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 202:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 203:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 204:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 205:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 206:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 207:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 208:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 209:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 210:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 211:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 212:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 213:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 214:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 215:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 216:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 217:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 218:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 219:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 220:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 221:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 222:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 223:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		case 224:
			desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
			break;
		// Droid ids 1000–1005 share one text, and its second line begins with a space after the
		// break. Ids 225–999 fall to the default.
		case 1000:
			desc = "Whoa a Droid!\n So cool.";
			break;
		case 1001:
			desc = "Whoa a Droid!\n So cool.";
			break;
		case 1002:
			desc = "Whoa a Droid!\n So cool.";
			break;
		case 1003:
			desc = "Whoa a Droid!\n So cool.";
			break;
		case 1004:
			desc = "Whoa a Droid!\n So cool.";
			break;
		case 1005:
			desc = "Whoa a Droid!\n So cool.";
			break;
		// Card ids run from 2501 to 2545, which is 45 ids with one shared text. Ids 1006–2500 and
		// 2546–2599 fall to the default.
		case 2501:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2502:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2503:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2504:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2505:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2506:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2507:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2508:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2509:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2510:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2511:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2512:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2513:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2514:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2515:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2516:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2517:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2518:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2519:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2520:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2521:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2522:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2523:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2524:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2525:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2526:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2527:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2528:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2529:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2530:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2531:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2532:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2533:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2534:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2535:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2536:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2537:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2538:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2539:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2540:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2541:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2542:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2543:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2544:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		case 2545:
			desc = "A rare card.\nCan be placed\nin your ship.";
			break;
		// Badge ids run from 2600 to 2611, which is 12 ids with one shared text.
		case 2600:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2601:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2602:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2603:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2604:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2605:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2606:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2607:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2608:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2609:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2610:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		case 2611:
			desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
			break;
		// Covers negative ids, the gaps between blocks and any id above 2611. It returns the same
		// empty string as id 0.
		default:
			desc = string.Empty;
			break;
		}
		// Every path, default included, assigns desc, so the result is never null.
		return desc;
	}
	/// <summary>
	/// Returns a race name for ids 0–23, an empty string for ids 24–48 and "???" for any other id,
	/// negatives included. A caller can therefore tell a reserved but unnamed id (empty) from one
	/// outside the table ("???").
	/// </summary>
	string GetRaceName(int race) {
		// This starting value is always overwritten, because the switch has a default that assigns
		// n.
		string n = string.Empty;
		switch (race) {
		case 0:
			n = "Wanderer";
			break;
		case 1:
			n = "Royalite";
			break;
		case 2:
			n = "Centurion";
			break;
		case 3:
			n = "Illuminate";
			break;
		case 4:
			n = "Shlaami";
			break;
		case 5:
			n = "Fishfolk";
			break;
		case 6:
			n = "Gekko";
			break;
		case 7:
			n = "Nomad";
			break;
		case 8:
			n = "Deathrazor";
			break;
		case 9:
			n = "Hiveling";
			break;
		case 10:
			n = "Ancient";
			break;
		case 11:
			n = "Lightsworn";
			break;
		case 12:
			n = "Drifter";
			break;
		case 13:
			n = "Goblin";
			break;
		case 14:
			n = "Swampfolk";
			break;
		case 15:
			n = "Tiki";
			break;
		case 16:
			n = "Titan";
			break;
		case 17:
			n = "Trogon";
			break;
		case 18:
			n = "Scaled";
			break;
		case 19:
			n = "Florbgon";
			break;
		case 20:
			n = "Oompa";
			break;
		case 21:
			n = "Wizened";
			break;
		case 22:
			n = "Necro";
			break;
		case 23:
			n = "Golem";
			break;
		// Ids 24–48 are listed explicitly so that they return empty. Without these cases they
		// would reach the default and return "???".
		case 24:
			n = string.Empty;
			break;
		case 25:
			n = string.Empty;
			break;
		case 26:
			n = string.Empty;
			break;
		case 27:
			n = string.Empty;
			break;
		case 28:
			n = string.Empty;
			break;
		case 29:
			n = string.Empty;
			break;
		case 30:
			n = string.Empty;
			break;
		case 31:
			n = string.Empty;
			break;
		case 32:
			n = string.Empty;
			break;
		case 33:
			n = string.Empty;
			break;
		case 34:
			n = string.Empty;
			break;
		case 35:
			n = string.Empty;
			break;
		case 36:
			n = string.Empty;
			break;
		case 37:
			n = string.Empty;
			break;
		case 38:
			n = string.Empty;
			break;
		case 39:
			n = string.Empty;
			break;
		case 40:
			n = string.Empty;
			break;
		case 41:
			n = string.Empty;
			break;
		case 42:
			n = string.Empty;
			break;
		case 43:
			n = string.Empty;
			break;
		case 44:
			n = string.Empty;
			break;
		case 45:
			n = string.Empty;
			break;
		case 46:
			n = string.Empty;
			break;
		case 47:
			n = string.Empty;
			break;
		case 48:
			n = string.Empty;
			break;
		// Reached for negative ids and for ids of 49 and above.
		default:
			n = "???";
			break;
		}
		return n;
	}
	/// <summary>
	/// Maps ids 0–23 to augment names and ids 24–48 to an empty string. Unlike GetRaceName there is
	/// no default, so any other id keeps the empty starting value and looks the same as ids 24–48.
	/// </summary>
	string GetAugmentName(int augment) {
		string n = string.Empty;
		switch (augment) {
		// Id 0 returns the word "Nothing" rather than an empty string, so even this entry has
		// visible text.
		case 0:
			n = "Nothing";
			break;
		case 1:
			n = "Crusader Hat";
			break;
		case 2:
			n = "Rogue Bandana";
			break;
		case 3:
			n = "Berserker Scarf";
			break;
		case 4:
			n = "Mage Hat";
			break;
		case 5:
			n = "Crown";
			break;
		case 6:
			n = "Shmoo Hat";
			break;
		case 7:
			n = "Glibglob Hat";
			break;
		case 8:
			n = "Beats by Boizu";
			break;
		case 9:
			n = "Eyepod Hat";
			break;
		case 10:
			n = "Slime Hat";
			break;
		case 11:
			n = "Mech City Beanie";
			break;
		case 12:
			n = "Lucky Pumpkin";
			break;
		case 13:
			n = "Eye Gadget";
			break;
		case 14:
			n = "Baby Sliver";
			break;
		case 15:
			n = "Oculus Goggles";
			break;
		case 16:
			n = "Chamcham Hat";
			break;
		case 17:
			n = "Demon Horns";
			break;
		case 18:
			n = "Forsaker Mask";
			break;
		case 19:
			n = "Shroom Hat";
			break;
		case 20:
			n = "Halo";
			break;
		case 21:
			n = "Creator Mask";
			break;
		case 22:
			n = "Rebellion Headpiece";
			break;
		case 23:
			n = "Gas Mask";
			break;
		// Cases 24–48 assign the value n already holds, so they give the same result as an id with
		// no case at all.
		case 24:
			n = string.Empty;
			break;
		case 25:
			n = string.Empty;
			break;
		case 26:
			n = string.Empty;
			break;
		case 27:
			n = string.Empty;
			break;
		case 28:
			n = string.Empty;
			break;
		case 29:
			n = string.Empty;
			break;
		case 30:
			n = string.Empty;
			break;
		case 31:
			n = string.Empty;
			break;
		case 32:
			n = string.Empty;
			break;
		case 33:
			n = string.Empty;
			break;
		case 34:
			n = string.Empty;
			break;
		case 35:
			n = string.Empty;
			break;
		case 36:
			n = string.Empty;
			break;
		case 37:
			n = string.Empty;
			break;
		case 38:
			n = string.Empty;
			break;
		case 39:
			n = string.Empty;
			break;
		case 40:
			n = string.Empty;
			break;
		case 41:
			n = string.Empty;
			break;
		case 42:
			n = string.Empty;
			break;
		case 43:
			n = string.Empty;
			break;
		case 44:
			n = string.Empty;
			break;
		case 45:
			n = string.Empty;
			break;
		case 46:
			n = string.Empty;
			break;
		case 47:
			n = string.Empty;
			break;
		case 48:
			n = string.Empty;
			break;
		}
		// Holds empty text for every id outside 0–23.
		return n;
	}
	/// <summary>
	/// Has the same shape as GetAugmentName: names for ids 0–23, empty for 24–48 and, with no
	/// default, empty for every other id. Here id 0 is a named entry rather than "Nothing".
	/// </summary>
	string GetUniformName(int uniform) {
		string n = string.Empty;
		switch (uniform) {
		case 0:
			n = "Fleet Cadet";
			break;
		case 1:
			n = "Hero";
			break;
		case 2:
			n = "Scholar";
			break;
		case 3:
			n = "Explorer";
			break;
		case 4:
			n = "Pyromancer";
			break;
		case 5:
			n = "Fairy";
			break;
		case 6:
			n = "Seer";
			break;
		case 7:
			n = "Soldier";
			break;
		case 8:
			n = "Blacksmith";
			break;
		case 9:
			n = "President";
			break;
		case 10:
			n = "Gadget Worker";
			break;
		case 11:
			n = "Minister";
			break;
		case 12:
			n = "Antihero";
			break;
		case 13:
			n = "Dirtmage";
			break;
		case 14:
			n = "Beehive";
			break;
		case 15:
			n = "Monster Trainer";
			break;
		case 16:
			n = "Scientist";
			break;
		case 17:
			n = "Crusader";
			break;
		case 18:
			n = "Echo";
			break;
		case 19:
			n = "Metalgear";
			break;
		case 20:
			n = "Pheonix";
			break;
		case 21:
			n = "Cobalt Mage";
			break;
		case 22:
			n = "Peasant";
			break;
		case 23:
			n = "Overworld";
			break;
		// As in GetAugmentName, these cases only restate the empty starting value.
		case 24:
			n = string.Empty;
			break;
		case 25:
			n = string.Empty;
			break;
		case 26:
			n = string.Empty;
			break;
		case 27:
			n = string.Empty;
			break;
		case 28:
			n = string.Empty;
			break;
		case 29:
			n = string.Empty;
			break;
		case 30:
			n = string.Empty;
			break;
		case 31:
			n = string.Empty;
			break;
		case 32:
			n = string.Empty;
			break;
		case 33:
			n = string.Empty;
			break;
		case 34:
			n = string.Empty;
			break;
		case 35:
			n = string.Empty;
			break;
		case 36:
			n = string.Empty;
			break;
		case 37:
			n = string.Empty;
			break;
		case 38:
			n = string.Empty;
			break;
		case 39:
			n = string.Empty;
			break;
		case 40:
			n = string.Empty;
			break;
		case 41:
			n = string.Empty;
			break;
		case 42:
			n = string.Empty;
			break;
		case 43:
			n = string.Empty;
			break;
		case 44:
			n = string.Empty;
			break;
		case 45:
			n = string.Empty;
			break;
		case 46:
			n = string.Empty;
			break;
		case 47:
			n = string.Empty;
			break;
		case 48:
			n = string.Empty;
			break;
		}
		// Holds empty text for every id outside 0–23.
		return n;
	}
}
