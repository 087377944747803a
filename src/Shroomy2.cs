/*
 * Runs a shroom enemy that loops two server coroutines at once: one hops toward the target, and
 * the other spits projectiles and then recoils. Before each spit the server broadcasts MakeFace.
 * On every peer this sets knocking for one second, swaps the face material and plays two sounds.
 * Knocking stops Charge from starting a new hop and stops Update's steering. Update turns dir and
 * charging into facing and horizontal speed, and caps falling speed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shroomy2 : EnemyScript {

	public GameObject head;
	public Material head1;
	public GameObject face;
	public Material s2, s1;

	private Renderer faceRenderer;

	private bool charging;
	private int dir = 2;


	void Awake () {
		faceRenderer = face.GetComponent<Renderer>();

		b.GetComponent<Animation>()["i"].speed = 1;

		// A challenge level above zero swaps the head material here and also makes Spit fire two
		// shroomProj1 shots instead of one shroomProj.
		if(GameScript.challengeLevel > 0){
			head.GetComponent<Renderer>().material = head1;
		}

		if(Network.isServer){
			StartCoroutine(Charge());
			StartCoroutine(Spit());
		}
			
		drops = new int[]{12, 22, 22};

		Initialize (80, 5, 20, drops, 18);
		networkR2 = (NetworkR2)(gameObject.GetComponent("NetworkR2"));


		t.position = new Vector3(t.position.x, t.position.y, 0.1f);

	}


	[RPC]
	void MakeFace(){
		StartCoroutine(M());
	}

	IEnumerator M(){
		// Knocking is held for the same one second the server waits in Spit, so hopping and
		// steering stay paused until the shot is fired.
		knocking = true;
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/shroomBreath"), Menuu.soundLevel/10);
		faceRenderer.material = s2;
		yield return new WaitForSeconds(1);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/shroom"), Menuu.soundLevel/10);
		faceRenderer.material = s1;
		knocking = false;
	}

	IEnumerator Spit () {
		while(true){
			// Integer Range(3,7) gives 3 to 6, so the pause before each spit is 1.5, 2, 2.5 or 3
			// seconds.
			yield return new WaitForSeconds(UnityEngine.Random.Range(3,7) * 0.5f);
			if(target){

				GetComponent<NetworkView>().RPC("MakeFace", RPCMode.All);
				yield return new WaitForSeconds(1);
				// A target destroyed during the wait gets no shot, and the loop goes on.
				if(!target){continue;}

				if(GameScript.challengeLevel > 0){
					GameObject p = (GameObject)Network.Instantiate(Resources.Load("proj/shroomProj1"), t.position, Quaternion.identity, 0);

					try{
						p.SendMessage("EnemySet", target.transform.position,SendMessageOptions.DontRequireReceiver);
					}catch{}

					GameObject p1 = (GameObject)Network.Instantiate(Resources.Load("proj/shroomProj1"), t.position, Quaternion.identity, 0);
					try{
						// The second challenge shot aims 10 units above the target, so the pair
						// spreads vertically.
						p1.SendMessage("EnemySet", new Vector3(target.transform.position.x, target.transform.position.y + 10, 0),SendMessageOptions.DontRequireReceiver);
					}catch{}
				}else{
					GameObject p = (GameObject)Network.Instantiate(Resources.Load("proj/shroomProj"), t.position, Quaternion.identity, 0);
					p.SendMessage("EnemySet", target.transform.position,SendMessageOptions.DontRequireReceiver);
				}


				// After firing, the enemy recoils: x velocity is set to 20 away from the target
				// (-20 when the target is to its right), and y velocity gains 4.
				if(target.transform.position.x > t.position.x){
					r.velocity = new Vector3(-20, r.velocity.y + 4, 0);
				}else{
					r.velocity = new Vector3(20, r.velocity.y + 4, 0);
				}
			}
		}
	}

	[RPC]
	void Au(){
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/shroom"), Menuu.soundLevel/10);
	}

	IEnumerator Charge () {
		while(true){
			// A new hop starts only with a target and no MakeFace running; otherwise dir is reset
			// to 2, so Update only sets the mode and stops steering.
			if(target && !knocking){
				yield return new WaitForSeconds(0.5f);
				charging = true;
				float yPower = 15;
				// If the target is gone, reading its transform throws, and the catch clears target
				// so the next cycle takes the idle branch.
				try{
					if(t.position.y < target.transform.position.y){
						r.velocity = new Vector3(r.velocity.x, yPower, 0);
					}
					// dir is 1 when the target is to the right and 0 otherwise; Update reads it
					// together with charging.
					if(target.transform.position.x > t.position.x){dir = 1;}else{dir = 0;}
				}catch{target = null;}

				yield return new WaitForSeconds(1f);

				try{
					// A second jump at 15 comes one second later, only if the target is still more
					// than 8 units higher.
					if(t.position.y+8 < target.transform.position.y){
						r.velocity = new Vector3(r.velocity.x, yPower, 0);
					}
				}catch{target = null;}

			}else{
				dir = 2;
			}
			// This trailing wait stops the loop from spinning when idle and ends the charging
			// window that Update uses for horizontal motion.
			yield return new WaitForSeconds(0.5f);
			charging = false;
		}
	}

	void Update () {
		if(Network.isServer){
			if(target){
				if(!knocking){
					if(!dead){
						// While charging, dir 1 turns to rotation 180 and moves right at 3, and
						// dir 0 turns to rotation 0 and moves left at 3; otherwise x velocity is
						// left alone.
						if(dir == 1){
							if(charging){
								networkR2.mode = 0;
								e.transform.rotation = Quaternion.Euler(0, 180, 0);
								r.velocity = new Vector3(3, r.velocity.y, 0);
							}else{
								networkR2.mode = 0;
							}
						}else if(dir == 0){
							if(charging){
								networkR2.mode = 0;
								e.transform.rotation = Quaternion.Euler(0, 0, 0);
								r.velocity = new Vector3(-3, r.velocity.y, 0);
							}else{
								networkR2.mode = 0;
							}
						}else{
							networkR2.mode = 0;
						}
					}
				}
			}


			if(r.velocity.y < -20){
				r.velocity = new Vector3(r.velocity.x, -19, 0);
			}
		}
	}
}
