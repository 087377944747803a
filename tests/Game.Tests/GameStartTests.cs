/*
 * Walks the start menu of scene 1 through World's Run commands to host, fill the server list,
 * connect and leave, then checks Network's state, the spawned player, the saved PlayerPrefs and
 * the texts the menu fills. Most tests begin with the four NewCharacter commands; the ironman test
 * also clicks bProf.
 */
using UnityEngine;
using Xunit;
using Prefs = PreviewLabs.PlayerPrefs;

// Hosting, the server list, connecting and going back: the game camera's MenuScript as the start builds scene 1 (single player is in StartTests).
public class GameStartTests : World {
	static readonly string[] NewCharacter = { "click bPlay", "click bs0", "click bCreate", "wait 1" };

	[Fact]
	public void HostStartsTheServerOnTheTypedPort(){
		Run(NewCharacter);
		Run("click hostPort", "type 12a");
		// The letter in "12a" makes the field stay empty.
		Assert.Null(Text("txtHostPort[0]"));
		Run("type 4567890");
		// Of seven typed digits, the first five remain: 45678.
		Assert.Equal("45678", Text("txtHostPort[0]"));
		Assert.Equal("45678", Text("txtHostPort[1]"));
		Run("click bHost", "wait 2");
		Assert.True(Network.isServer);
		Assert.Equal(45678, Network.port);
		Assert.True(MenuScript.player);
		Assert.Equal(Host.spawnPoint, MenuScript.player.transform.position);
		Vector3 cam = Camera.main.transform.position;
		// The camera may sit up to about a unit either side of the spawn.
		Assert.InRange(cam.x, Host.spawnPoint.x - 1.01f, Host.spawnPoint.x + 1.01f);
		Assert.Equal(-5f, cam.z);
		NoErrors();
	}

	[Fact]
	public void IronmanCanNeitherHostNorConnect(){
		Run("click bPlay", "click bs0", "click bProf", "click bCreate", "wait 1");
		Assert.Equal(1, Menuu.curProfession);
		// With profession 1 neither button starts anything, and the server list stays unfilled.
		Run("click bHost", "wait 1", "click bConnect");
		Assert.False(Network.isServer);
		Assert.False(MenuScript.player);
		Assert.Null(Text("txtIP[0]"));
		NoErrors();
	}

	[Fact]
	public void ServerListAddsTypedAddressesToFreeSlots(){
		Run(NewCharacter);
		Run("click bConnect");
		Assert.Equal("127.0.0.1", Text("txtIP[0]"));
		Assert.Equal("7777", Text("txtPort[0]"));
		Run("click bAddServer", "click enterIP", "type otherhost\\n", "click enterPort", "type 80x");
		// The x in "80x" leaves the port field empty, as the letter did for the host port.
		Assert.Null(Text("txtPort[0]"));
		Run("type 8080\\n", "click bAddServer");
		Assert.Equal("IP: 127.0.0.1     Port: 7777", Text("txtServer[0]"));
		Assert.Equal("IP: otherhost     Port: 8080", Text("txtServer[1]"));
		Assert.Equal(8080, Prefs.GetInt("port1"));
		NoErrors();
	}

	[Fact]
	public void ServerListHoldsFourAndDeletingFreesASlot(){
		Run(NewCharacter);
		// Four adds fill all four slots with the default address; the fifth, with otherhost typed,
		// finds no free slot.
		Run("click bConnect", "click bAddServer", "click bAddServer", "click bAddServer", "click bAddServer");
		Run("click enterIP", "type otherhost\\n", "click bAddServer");
		for(int i = 0; i < 4; i++) Assert.Equal("IP: 127.0.0.1     Port: 7777", Text("txtServer[" + i + "]"));
		Run("click ipdel2");
		Assert.Null(Text("txtServer[2]"));
		// Deleting saves 0 under oServers2.
		Assert.Equal(0, Prefs.GetInt("oServers2"));
		Run("click bAddServer");
		// The freed slot 2 takes the next address.
		Assert.Equal("IP: otherhost     Port: 7777", Text("txtServer[2]"));
		Assert.Equal("IP: 127.0.0.1     Port: 7777", Text("txtServer[3]"));
		NoErrors();
	}

	[Fact]
	public void EndingAddressEntryLeavesThePortMarkerBlinking(){
		Run(NewCharacter);
		// The marker of the port field is checked 0.06 s after moving to it.
		Run("click bConnect", "click enterIP", "wait 0.14", "click enterPort", "wait 0.06");
		Assert.True(Engine.Find("entering[1]").activeSelf);
		NoErrors();
	}

	[Fact]
	public void ConnectingToThisMachineSpawnsThePlayer(){
		Run(NewCharacter);
		Run("click bConnect", "click enterPort", "type 7001\\n", "click bAddServer", "click bServer0", "wait 1");
		Assert.True(Network.isClient);
		Assert.Equal(7001, Network.port);
		Assert.True(MenuScript.inGame);
		Assert.True(MenuScript.player);
		Assert.Equal(Host.spawnPoint, MenuScript.player.transform.position);
		Assert.Equal(Menuu.curUniform, GameScript.equippedIDs[6]);
		NoErrors();
	}

	[Fact]
	public void ConnectingElsewhereOrToAnEmptySlotStaysInTheMenu(){
		Run(NewCharacter);
		Run("click bConnect", "click enterIP", "type otherhost\\n", "click bAddServer", "click bServer0", "wait 1");
		Assert.False(Network.isClient);
		Assert.False(MenuScript.inGame);
		Assert.False(MenuScript.player);
		Assert.True(Engine.Find("menuServer").activeSelf);
		// Slot 3 is empty and only logs "server not created".
		Run("click bServer3", "wait 1");
		Assert.Contains("server not created", Engine.Log);
		Assert.False(MenuScript.player);
		NoErrors();
	}

	[Fact]
	public void BackAndCancelSaveAndReturnToTheMainMenu(){
		Run(NewCharacter);
		MenuScript.lifetime = 42;
		Run("click bBack", "wait 1");
		Assert.Equal(0, Engine.loadedLevel);
		// Leaving by bBack saves lifetime under the character's key, and entering again reads 42
		// back.
		Assert.Equal(42, Prefs.GetInt(Menuu.curChar + "lifetime"));
		Run("click bPlay", "click bs0", "wait 1");
		Assert.Equal(1, Engine.loadedLevel);
		Assert.Equal(42, MenuScript.lifetime);
		MenuScript.lifetime = 43;
		Run("button Cancel", "wait 1");
		Assert.Equal(0, Engine.loadedLevel);
		// Cancel saves too, keeping the newer 43.
		Assert.Equal(43, Prefs.GetInt(Menuu.curChar + "lifetime"));
		NoErrors();
	}
}
