/*
 * Drives a boss enemy whose server-side loop picks a random attack each cycle and sends it by RPC
 * to all peers, so every peer plays the same animation. Each attack coroutine runs on all peers
 * for the animation and wind-up. Only the server turns to face the target and spawns the networked
 * meteors. Update only caps falling speed, and only on the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shroomwizard : EnemyScript {

	public Transform projSpawn;
	public GameObject meteor;

	private bool charging;
	private int dir = 2;

	void Awake () {

		// Clip "a" is placed on animation layer 2, apart from clips left on the default layer.
		b.GetComponent<Animation>()["a"].layer = 2;
		// Only the server runs the attack loop; clients act only on the RPCs it sends.
		if(Network.isServer){
			StartCoroutine(Charge());
		}


		drops = new int[]{22, 22, 65};
		Initialize (1000, 15, 500, drops, 500);
		networkR2 = (NetworkR2)(gameObject.GetComponent("NetworkR2"));
	}


	IEnumerator Charge () {
		while(true){
			if(target){
				// Integer Range excludes the upper bound, so roll is 0 to 4: 0 gives Attack1 (one
				// cycle in five), 1 or 2 give Attack2 (two in five), and 3 or 4 go straight to the
				// half-second pause (two in five).
				int roll = UnityEngine.Random.Range(0, 5);
				if(roll == 0){
					gameObject.GetComponent<NetworkView>().RPC("Attack1", RPCMode.All);
					// Holds the loop for the attack's length before the next roll.
					yield return new WaitForSeconds(3f);
				}else if(roll == 1){
					gameObject.GetComponent<NetworkView>().RPC("Attack2", RPCMode.All);
					yield return new WaitForSeconds(2.5f);
				}else if(roll == 2){
					gameObject.GetComponent<NetworkView>().RPC("Attack2", RPCMode.All);
					yield return new WaitForSeconds(2.5f);
				}
			}
			yield return new WaitForSeconds(0.5f);
			charging = false;
		}
	}

	[RPC]
	void Attack1(){
		StartCoroutine(Attack1e());
	}

	IEnumerator Attack1e(){
		if(Network.isServer){
			// Only the server sets facing: rotation 0 when the target is to the right, 180
			// otherwise.
			if(target.transform.position.x > t.position.x){
				e.transform.rotation = Quaternion.Euler(0, 0, 0);
			}else{
				e.transform.rotation = Quaternion.Euler(0, 180, 0);
			}
		}

		// Every peer plays the cast animation, and the 0.8 s wait lets it wind up before any
		// meteor appears.
		b.GetComponent<Animation>().Play("a");
		yield return new WaitForSeconds(0.8f);


		if(Network.isServer){
			// Meteors spawn only if the target is still within 30 units when the wind-up ends.
			if(Vector3.Distance(target.transform.position, t.position) < 30){
				for(int i = 0; i < 5; i++){
					// The x offset is an integer from -20 to 69, y is 40 units above, and z is a
					// multiple of 0.02 from -0.2 to 0.2, so the five meteors are scattered rather
					// than stacked.
					GameObject p = (GameObject)Network.Instantiate((GameObject)Resources.Load("haz/meteorS"),new Vector3(t.position.x + UnityEngine.Random.Range(-20, 70), t.position.y + 40, UnityEngine.Random.Range(-10, 11) * 0.02f), Quaternion.identity, 0);
					p.SendMessage("EnemySet", target.transform.position,SendMessageOptions.DontRequireReceiver);

					yield return new WaitForSeconds(0.6f);
				}
			}
		}
	}

	[RPC]
	void Attack2(){
		StartCoroutine(Attack2e());
	}

	IEnumerator Attack2e(){
		if(Network.isServer){
			if(target.transform.position.x > t.position.x){
				e.transform.rotation = Quaternion.Euler(0, 0, 0);
			}else{
				e.transform.rotation = Quaternion.Euler(0, 180, 0);
			}
		}

		b.GetComponent<Animation>().Play("a");
		yield return new WaitForSeconds(0.8f);

		if(Network.isServer){
			if(Vector3.Distance(target.transform.position, t.position) < 30){
				for(int i = 0; i < 3; i++){
					// Attack2 fires a quick burst of three meteors from projSpawn, 0.1 s apart,
					// each sent the target's position.
					GameObject p = (GameObject)Network.Instantiate(meteor,projSpawn.position, Quaternion.identity, 0);
					p.SendMessage("EnemySet", target.transform.position,SendMessageOptions.DontRequireReceiver);

					yield return new WaitForSeconds(0.1f);
				}
			}
		}
	}

	void Update () {
		if(Network.isServer){
			// Any downward velocity past -20 is reset to -19, keeping x and zeroing z.
			if(r.velocity.y < -20){
				r.velocity = new Vector3(r.velocity.x, -19, 0);
			}
		}
	}
}
