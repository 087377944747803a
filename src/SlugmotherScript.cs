/*
 * Runs a slug enemy that lunges at its target in short bursts. Update, on every peer, starts
 * Attack when the target is within 40 units horizontally and no attack is running. When the target
 * moves farther away, Update drops it and stops. Attack sets a normalized direction and a speed,
 * and Update applies them as velocity while moving is set and knocking is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlugmotherScript : EnemyScript {

	public Material momegg1;

	public GameObject momegg;

	private bool attacking;
	private Vector3 dir;
	private bool moving;
	private float spd;

	void Awake () {

		if(GameScript.challengeLevel > 0){
			momegg.GetComponent<Renderer>().material = momegg1;
		}

		drops = new int[]{21, 22, 0};
		Initialize (50, 2, 7, drops, 5);
	}


	void Update (){
		if(target){
		if(Mathf.Abs(target.transform.position.x - t.position.x) < 40){
				if(!attacking){
					attacking = true;
					StartCoroutine(Attack());
				}
			}else{
				target = null;
				moving = false;
				r.velocity = new Vector3(0,0,0);
			}
		}
		if(moving && !knocking){
			r.velocity = dir * spd;
		}
	}

	IEnumerator Attack () {
		if(target.transform.position.x > t.position.x){
			e.transform.rotation = Quaternion.Euler(0, 180, 0);
		}else{
			e.transform.rotation = Quaternion.Euler(0, 0, 0);
		}

		if(GameScript.challengeLevel > 0){
			spd = 4;
		}else{
			spd = 2;
		}
		// dir keeps all axes: a target 3 right and 4 above gives (0.6, 0.8, 0), and speed 2 makes
		// the velocity (1.2, 1.6, 0).
		dir = target.transform.position - t.position;
		dir.Normalize();
		moving = true;

		// The lunge lasts 0.2, 0.3 or 0.4 s, then a 0.5 s pause passes before another attack can
		// start.
		yield return new WaitForSeconds(UnityEngine.Random.Range(2,5) * 0.1f);

		moving = false;

		yield return new WaitForSeconds(0.5f);
		attacking = false;
	}
}
