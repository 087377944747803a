/*
 * A turret that works on the server. It locks onto a layer-8 collider entering its trigger, plays
 * its animation on every peer through RPC A, and half a second later spawns a slimeball aimed at
 * that object. After a 3 s cooldown it fires again while the target is within 25 units
 * horizontally. The shooting flag blocks new trigger locks meanwhile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlimeShooter : MonoBehaviour {

	public GameObject b;

	private bool shooting;
	private GameObject target;



	[RPC]void A(){
		b.GetComponent<Animation>().Play();
	}

	void OnTriggerEnter (Collider c) {
		if(c.gameObject.layer == 8 && Network.isServer && !shooting){
			shooting = true;
			target = c.gameObject;
			ReadyShoot();
		}
	}

	void ReadyShoot(){
		shooting = true;
		GetComponent<NetworkView>().RPC("A", RPCMode.All);
		StartCoroutine(Shoot());
	}

	IEnumerator Shoot () {
		yield return new 
		WaitForSeconds(0.5f);
		if(target){
			GameObject ball = (GameObject)Network.Instantiate(Resources.Load("haz/slimeball"), transform.position, Quaternion.identity, 0);
			ball.SendMessage("Set", target);
		}

		yield return new WaitForSeconds(3f);
		shooting = false;
		if(target && Mathf.Abs(target.transform.position.x- transform.position.x) < 25){
			ReadyShoot();
		}
	}
}
