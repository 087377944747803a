/*
 * One quest as GenerateQuest builds it: type 1 delivers and type 2 defeats numberOf of thingID at
 * challengeLevel or higher, paying rewardQ of item rewardID.
 */
using UnityEngine;
using System.Collections;

public class Quest {

	public int type, numberOf, thingID, challengeLevel, tier, numberOf2, rewardID, rewardQ;

	public Quest(int type, int numberOf, int thingID, int challengeLevel, int tier, int numberOf2, int rewardID, int rewardQ){
		this.type = type;
		this.numberOf = numberOf;
		this.thingID = thingID;
		this.challengeLevel = challengeLevel;
		this.tier = tier;
		this.numberOf2 = numberOf2;
		this.rewardID = rewardID;
		this.rewardQ = rewardQ;
	}
}
