/*
 * Maps integer ids to the display data of chips and enemies through four independent switch
 * lookups that share no state and need no call order. Chip ids fall into ranges: 1–7 hold
 * Swiftness and the tier-I stat chips, and 8–17 and 18–27 hold two ability sets. Ids 28–37 repeat
 * the names of 8–17, 51–57 hold tier II and 101–107 hold tier X. An id a lookup does not list
 * returns a fallback rather than throwing: an empty string for names and descriptions, -1 for
 * costs.
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour {
	
	/// <summary>
	/// Several ids share a name, so a name cannot be turned back into a single id: 9 and 29 both
	/// give "Dancing Slash", and 51 and 101 both give "Alacrity".
	/// </summary>
	string GetChipName(int id)
	{
		// Starts empty, so any id without a case, such as 0, 38 or 50, returns an empty string.
		string chip = string.Empty;
		switch(id)
		{
			case 1: chip = "Swiftness"; break;
			case 2: chip = "Vitality I"; break;
			case 3: chip = "Strength I"; break;
			case 4: chip = "Dexterity I"; break;
			case 5: chip = "Tech I"; break;
			case 6: chip = "Intelligence I"; break;
			case 7: chip = "Faith I"; break;
			
			// Ids 8–17 and 18–27 are the two ability sets that GetChipCost and GetChipDesc also
			// cover.
			case 8: chip = "Photon Blade"; break;
			case 9: chip = "Dancing Slash"; break;
			case 10: chip = "Triple Shot"; break;
			case 11: chip = "Atalanta's Eye"; break;
			case 12: chip = "Plasma Grenade"; break;
			case 13: chip = "Gadget Turret"; break;
			case 14: chip = "Blaze"; break;
			case 15: chip = "Shock"; break;
			case 16: chip = "Healing Ward"; break;
			case 17: chip = "Bubble"; break;
			
			case 18: chip = "Berserk"; break;
			case 19: chip = "Megaslash"; break;
			case 20: chip = "Hyperbeam"; break;
			case 21: chip = "Trickster"; break;
			case 22: chip = "Quadracopter"; break;
			case 23: chip = "Cluster Bomber"; break;
			case 24: chip = "Inferno"; break;
			case 25: chip = "Enhanced Mind"; break;
			case 26: chip = "Angelic Augur"; break;
			case 27: chip = "Prism"; break;
			
			// This block repeats the names of ids 8–17 exactly, offset by 20. GetChipCost returns
			// -1 for these ids and GetChipDesc returns an empty string.
			case 28: chip = "Photon Blade"; break;
			case 29: chip = "Dancing Slash"; break;
			case 30: chip = "Triple Shot"; break;
			case 31: chip = "Atalanta's Eye"; break;
			case 32: chip = "Plasma Grenade"; break;
			case 33: chip = "Gadget Turret"; break;
			case 34: chip = "Blaze"; break;
			case 35: chip = "Shock"; break;
			case 36: chip = "Healing Ward"; break;
			case 37: chip = "Bubble"; break;
			
			case 51: chip = "Alacrity"; break;
			case 52: chip = "Vitality II"; break;
			case 53: chip = "Strength II"; break;
			case 54: chip = "Dexterity II"; break;
			case 55: chip = "Tech II"; break;
			case 56: chip = "Intelligence II"; break;
			case 57: chip = "Faith II"; break;
			
			case 101: chip = "Alacrity"; break;
			case 102: chip = "Vitality X"; break;
			case 103: chip = "Strength X"; break;
			case 104: chip = "Dexterity X"; break;
			case 105: chip = "Tech X"; break;
			case 106: chip = "Intelligence X"; break;
			case 107: chip = "Faith X"; break;
		}
		return chip;
	}
	
	/// <summary>
	/// Only ids 1 and 8–27 have a cost. The stat chips 2–7, 52–57 and 102–107, ids 28–37, and ids
	/// 51 and 101 all fall to the default. For example, GetChipCost(22) returns 75 and
	/// GetChipCost(2) returns -1.
	/// </summary>
	int GetChipCost(int id)
	{
		int cost = 0;
		switch(id)
		{
			case 1: cost = 5; break;
			
			case 8: cost = 10; break;
			case 9: cost = 2; break;
			case 10: cost = 10; break;
			case 11: cost = 10; break;
			case 12: cost = 5; break;
			case 13: cost = 10; break;
			case 14: cost = 5; break;
			case 15: cost = 5; break;
			case 16: cost = 15; break;
			case 17: cost = 10; break;
			
			case 18: cost = 25; break;
			case 19: cost = 25; break;
			case 20: cost = 25; break;
			case 21: cost = 10; break;
			case 22: cost = 75; break;
			case 23: cost = 40; break;
			case 24: cost = 25; break;
			case 25: cost = 25; break;
			case 26: cost = 25; break;
			case 27: cost = 25; break;
			
			// -1 marks an id with no cost. Every listed cost is at least 2, so a negative result
			// can always be told apart from a real cost.
			default: cost = -1; break;
		}
		return cost;
	}
	
	/// <summary>
	/// Descriptions use embedded \n to break lines for display. Ids 28–37, 51 and 101 have no case
	/// here and yield an empty string.
	/// </summary>
	string GetChipDesc(int id)
	{
		string desc = string.Empty;
		switch(id)
		{
			// In 1–7 only Swiftness is a timed effect; ids 2–7 are flat +3 stat bonuses.
			case 1: desc = "+7 Movement speed for 20 seconds."; break;
			case 2: desc = "+3 Vitality"; break;
			case 3: desc = "+3 Strength"; break;
			case 4: desc = "+3 Dexterity"; break;
			case 5: desc = "+3 Tech"; break;
			case 6: desc = "+3 Intelligence"; break;
			case 7: desc = "+3 Faith"; break;
			
			// Ability descriptions name the stat they scale with. Ids 19, 20 and 22 also state a
			// multiplier of that stat (2x, 5x and 3x).
			case 8: desc = "Summon massive blades of energy that rotate around you\nfor 20 seconds. Damage scales with Strength."; break;
			case 9: desc = "Dash towards the mouse cursor, shooting a ball of\nenergy in the opposite direciton. Damage scales with\nStrength."; break;
			case 10: desc = "Next attack with a Gun or Cannon will fire 3\nprojectiles."; break;
			case 11: desc = "Summon Atalanta's Eye at the mouse cursor. All\nGun or Cannon projectiles that pass through will deal\nbonus damage. Scales with Dexterity."; break;
			case 12: desc = "Throw a Plasma Gadget towards mouse cursor.\nIt explodes after a short duration. Scales with Tech."; break;
			case 13: desc = "Summon a small turret that fires towards your\ncursor. Scales with Tech."; break;
			case 14: desc = "Conjure a ball of fire that hurls towards the\nmouse cursor. Scales with Magic."; break;
			case 15: desc = "A bolt of lightning deals damage in a vertical\npillar. Scales with Magic."; break;
			case 16: desc = "Summon a Healing Ward at your location, healing allies\n1HP per second. Duration is equal to your Faith\nstat."; break;
			case 17: desc = "All nearby allies gain a bubble shield for 20 seconds,\nReducing the next hit by 1/4th of your Faith stat.\nDamage reduction caps at 25."; break;
			
			case 18: desc = "Double your STR for 15 seconds."; break;
			case 19: desc = "Summon massive blades of energy that rotate around you\nfor 20 seconds. Damage scales with 2x Strength."; break;
			case 20: desc = "Fire a huge beam that scales with 5x DEX."; break;
			case 21: desc = "When equipped with a gun or cannon, gain 15 Movement\nspeed, 15 dash speed, and 25% chance to nullify damage\nfor 20 seconds."; break;
			case 22: desc = "Summon a Quadracopter that shoots 15 projectiles. Scales with 3x TEC."; break;
			case 23: desc = "Summon 20 Plasma Grenades over 10 seconds."; break;
			case 24: desc = "Shoot a fast fireball that ricochets around your mouse\ncursor for 15 seconds. Scales with MAG."; break;
			case 25: desc = "Recover 70 Mana over 35 seconds."; break;
			case 26: desc = "Summon a Healing Augur at your location, healing allies\n2HP per second. Duration is equal to your Faith\nstat."; break;
			case 27: desc = "All nearby allies gain a prism shield that nullifies all\nincoming status effects. Duration is equal to FTH/6."; break;
		
			// Tier II gives +7, against +3 for tier I. For example, GetChipName(53) returns
			// "Strength II" and GetChipDesc(53) returns "+7 Strength".
			case 52: desc = "+7 Vitality"; break;
			case 53: desc = "+7 Strength"; break;
			case 54: desc = "+7 Dexterity"; break;
			case 55: desc = "+7 Tech"; break;
			case 56: desc = "+7 Intelligence"; break;
			case 57: desc = "+7 Faith"; break;
			
			// Tier X gives +15. For example, GetChipDesc(103) returns "+15 Strength" and
			// GetChipName(103) returns "Strength X".
			case 102: desc = "+15 Vitality"; break;
			case 103: desc = "+15 Strength"; break;
			case 104: desc = "+15 Dexterity"; break;
			case 105: desc = "+15 Tech"; break;
			case 106: desc = "+15 Intelligence"; break;
			case 107: desc = "+15 Faith"; break;
		}
		
		return desc;
	}
	
	/// <summary>
	/// Enemy ids run without gaps from 1 to 37. Any id outside that range, including 0 and negative
	/// values, returns an empty string.
	/// </summary>
	string GetEnemyName(int id)
	{
		string enemy = string.Empty;
		switch(id)
		{
			case 1: enemy = "Shmoo"; break; 
			case 2: enemy = "Eyepod"; break; 
			case 3: enemy = "Dunebug"; break; 
			case 4: enemy = "Worm"; break; 
			case 5: enemy = "Wasp"; break; 
			case 6: enemy = "Urugorak"; break; 
			case 7: enemy = "Sluglord"; break; 
			case 8: enemy = "Slugmother"; break; 
			case 9: enemy = "Chamcham"; break; 
			case 10: enemy = "Rhinobug"; break; 
			case 11: enemy = "Hivemind"; break; 
			case 12: enemy = "Glibglob"; break; 
			case 13: enemy = "Slime"; break; 
			case 14: enemy = "Rock Spider"; break; 
			case 15: enemy = "Sploopy"; break; 
			case 16: enemy = "Rock Scarab"; break; 
			case 17: enemy = "Shroom"; break; 
			case 18: enemy = "Blue Shroom"; break; 
			case 19: enemy = "Shroom Bully"; break; 
			case 20: enemy = "Relicfish"; break; 
			case 21: enemy = "Ancient Guard"; break; 
			case 22: enemy = "Ancient Beast"; break; 
			case 23: enemy = "Roach"; break; 
			case 24: enemy = "Ancient Golem"; break; 
			case 25: enemy = "Squirm"; break; 
			case 26: enemy = "Plague Caster"; break; 
			case 27: enemy = "Glitterbug"; break; 
			case 28: enemy = "Plaguebeast"; break; 
			case 29: enemy = "Space Pirate"; break; 
			case 30: enemy = "Wicked"; break; 
			case 31: enemy = "Wisp"; break; 
			case 32: enemy = "Yeti"; break; 
			case 33: enemy = "Mammoth"; break; 
			case 34: enemy = "Wyvern"; break; 
			case 35: enemy = "Lava Blob"; break; 
			case 36: enemy = "Fire Slime"; break; 
			case 37: enemy = "Lava Dragon"; break; 
		}
		return enemy;
	}
}
