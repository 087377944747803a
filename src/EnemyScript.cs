/*
 * Base for enemy behaviours. Initialize caches the transform and Rigidbody and stores hp, drops
 * and three other values. On the server, the first layer-8 collider to enter the trigger becomes
 * target, and it stays the target until target is cleared.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : MonoBehaviour {

	public GameObject b;
	public GameObject e;
	public bool knocking, dead;
	public int hp;
	public int[] drops;
	public NetworkR2 networkR2;

	protected GameObject target;
	protected Transform t;
	protected Rigidbody r;

	int x2, x3, x5;

	protected void Initialize(int hp, int x2, int x3, int[] drops, int x5){
		t = transform;
		r = GetComponent<Rigidbody>();
		this.hp = hp;
		this.x2 = x2;
		this.x3 = x3;
		this.drops = drops;
		this.x5 = x5;
	}

	protected void OnTriggerEnter(Collider c){
		if(Network.isServer && c.gameObject.layer == 8 && !target){
			target = c.gameObject;
		}
	}

	[RPC]
	protected void aud(){
	}
}
