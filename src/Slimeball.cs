/*
 * A projectile that moves only on the server, after Set gives it a target. It travels straight
 * along the direction to the target at that moment, flattened to z = 0. Die runs a fixed lifetime:
 * it stops after 5 s and broadcasts the death animation. After 1 s more it moves to a far point,
 * and 3 s later it is destroyed over the network.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Slimeball : MonoBehaviour {

	public GameObject b;
	private GameObject target;
	private Vector3 dir;
	private Transform t;
	private bool dead;

	private bool moving;
	private float speed;


	void Awake () {
		t = transform;
	}

	void Update () {
		if(Network.isServer && moving && !dead){
			t.Translate(dir * speed * Time.deltaTime);
		}
	}

	void Set(GameObject tar){
		target = tar;

		dir = target.transform.position - transform.position;
		dir = new Vector3(dir.x, dir.y, 0);
		dir.Normalize();

		// Integer Range gives a speed of 5 to 9 units per second.
		speed = UnityEngine.Random.Range(5, 10);

		moving = true;

		StartCoroutine(Die());
	}

	[RPC]void A(){
		b.GetComponent<Animation>().Play("slimeded");
	}

	IEnumerator Die () {
		yield return new WaitForSeconds(5f);
		dead = true;
		GetComponent<NetworkView>().RPC("A", RPCMode.All);
		yield return new WaitForSeconds(1f);
		transform.position = new Vector3(200,200,200);

		yield return new WaitForSeconds(3f);


		Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
		Network.Destroy(gameObject);
	}
}
