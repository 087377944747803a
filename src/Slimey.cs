/*
 * Runs a slime enemy whose server coroutine hops it toward its target, while Update, also server
 * only, turns the hop direction into facing and horizontal speed. isShroomy selects the shroom
 * variant, with its own drops and Initialize values. Only that variant reacts to a positive
 * challenge level, by swapping the head material and raising spd from 3 to 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Slimey : EnemyScript {

	public GameObject head;
	public Material head1;

	public bool isShroomy;

	private bool charging;
	private int dir = 2;
	private int spd = 3;

	void Awake () {
		b.GetComponent<Animation>()["i"].speed = 1;

		if(Network.isServer){
			StartCoroutine(Charge());
		}

		if(isShroomy){

		if(GameScript.challengeLevel > 0){
				head.GetComponent<Renderer>().material = head1;
				spd = 8;
			}

			drops = new int[]{12, 22, 22};
			Initialize (50, 4, 15, drops, 15);
		}else{
			drops = new int[]{50, 50, 50};
			Initialize (35, 3, 12, drops, 10);
		}

		networkR2 = (NetworkR2)(gameObject.GetComponent("NetworkR2"));
	}


	IEnumerator Charge () {
		while(true){
			if(target){
						// Each cycle waits 0.5 s, jumps at 20 if below the target and records its
						// side, then waits 0.5 s. It jumps at 30 if still more than 8 units lower,
						// then waits 0.5 s more, so charging lasts about one second of each
						// 1.5-second cycle.
						yield return new WaitForSeconds(0.5f);
						charging = true;
						float yPower = 20;
						// A missing target makes the transform read throw; the catch clears target
						// so the next cycle goes idle with dir 2.
						try{
							if(t.position.y < target.transform.position.y){
								r.velocity = new Vector3(r.velocity.x, 20, 0);
							}
							if(target.transform.position.x > t.position.x){dir = 1;}else{dir = 0;}
						}catch{target = null;}

						yield return new WaitForSeconds(0.5f);

						try{
							if(t.position.y+8 < target.transform.position.y){
								r.velocity = new Vector3(r.velocity.x, 30, 0);
							}
						}catch{target = null;}

			}else{
				dir = 2;
			}
			yield return new WaitForSeconds(0.5f);
			charging = false;
		}
	}

	void Update () {
		if(Network.isServer){
			if(target){
				if(!knocking){
					if(!dead){
						// While charging, dir 1 faces rotation 180 and moves right at spd, and dir
						// 0 faces 0 and moves left at spd.
						if(dir == 1){
							if(charging){
								networkR2.mode = 0;
								e.transform.rotation = Quaternion.Euler(0, 180, 0);
								r.velocity = new Vector3(spd, r.velocity.y, 0);
							}else{
								networkR2.mode = 0;
							}
						}else if(dir == 0){
							if(charging){
								networkR2.mode = 0;
								e.transform.rotation = Quaternion.Euler(0, 0, 0);
								r.velocity = new Vector3(-spd, r.velocity.y, 0);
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
