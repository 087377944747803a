using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Catches the text of each error pop-up (Error(n) sends InitError to a txtError clone).
public class ErrorCatcher : MonoBehaviour {
	public static readonly List<string> Seen = new List<string>();
	void InitError(string txt){ Seen.Add(txt); }
}

public class CraftingTests : World {
	public CraftingTests(){
		Run("click bPlay", "click bs0", "click bCreate", "wait 1", "click bSingleplayer", "wait 3");
		ErrorCatcher.Seen.Clear();
		((GameObject)Resources.Load("txtError")).AddComponent<ErrorCatcher>();
	}

	static T Get<T>(string field){
		return (T)typeof(GameScript).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(Game);
	}
	static Item[] Craft { get { return Get<Item[]>("craft"); } }
	static Item Holding { get { return Get<Item>("holdingItem"); } }

	// Takes the stack in inventory slot inv and puts it in craft slot c of the tagged table.
	static void Place(int inv, int c, string tag = "craft"){
		Run("click " + inv + " tag=Untagged layer=16", "click " + c + " tag=" + tag + " layer=16");
	}
	static void Press(string b, int n = 12){
		for(int i = 0; i < n; i++) Run("click " + b);
	}

	[Fact]
	public void GearForgeTurnsThreeEmblemsIntoTheGearOfTheirSet(){
		Run("give 111", "give 101", "give 121", "send \"Main Camera\" GearForge");
		Place(0, 0); Place(1, 1); Place(2, 2);
		Press("bCraft");
		// Order b,a,c of the set {101,111,121} is entry 2 of 300,350,400,450,500,550.
		Assert.Equal(400, Craft[3].id);
		Assert.Equal(0, Craft[0].id + Craft[1].id + Craft[2].id);
		// The output blocks crafting until it is taken.
		Assert.False(Get<bool>("canCraft"));
		NoErrors();
	}
}
