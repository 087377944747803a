/*
 * Marks this block as the spawn point and moves any existing player onto it, when the block loads
 * and again once a client connects.
 */
using UnityEngine;

public class SpawnBlock : MonoBehaviour {

	void Awake(){
		GameScript.spawnPos = transform.position;
		if(MenuScript.player){
			MenuScript.player.transform.position = transform.position;
		}
	}

	void OnConnectedToServer(){
		if(MenuScript.player){
			MenuScript.player.transform.position = transform.position;
		}
	}
}
