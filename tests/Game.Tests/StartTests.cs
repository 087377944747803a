/*
 * Checks a new start's main menu defaults, such as race 0 unlocked, musicInit 1 and sound 2. Then
 * checks the single-player spawn: the player's position, equipped race and augment, name, and a
 * lifetime that keeps growing while playing.
 */
using UnityEngine;
using Xunit;

public class StartTests : World {
	[Fact]
	public void MainMenuOpensWithItsDefaults(){
		Run("wait 1");
		Assert.True(Engine.Find("menuMain").activeSelf);
		Assert.False(Engine.Find("menuCharSelect").activeSelf);
		Assert.Equal(1, Menuu.unlockedRace[0]);
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("musicInit"));
		Assert.Equal("2", Text("txtSound[0]"));
		NoErrors();
	}

	[Fact]
	public void SinglePlayerSpawnsThePlayerAndCountsItsLifetime(){
		Run("click bPlay", "click bs0", "click bCreate", "wait 1", "click bSingleplayer", "wait 3");
		Assert.True(MenuScript.player);
		Assert.Equal(Host.spawnPoint, MenuScript.player.transform.position);
		Assert.Equal(Menuu.curRace, GameScript.equippedIDs[4]);
		Assert.Equal(Menuu.curAugment, GameScript.equippedIDs[7]);
		Assert.Equal(Menuu.curName, Text("txtName[0]"));
		int lived = MenuScript.lifetime;
		Run("wait 2");
		Assert.True(MenuScript.lifetime >= lived + 1);
		NoErrors();
	}
}
