/*
 * Runs six timed loops, one for each index into GameScript.shipDroid. Each loop calls
 * GameScript.GatherLoot, plays obj's animation and, outside an instance, plays a random sound. The
 * shared gatherer flag lets only the first live copy start the loops.
 */
using UnityEngine;
using System.Collections;

public class GatherNPCScript : MonoBehaviour {
	public GameObject obj;
	GameScript gameScript;
	bool gathering;
	
	void Awake() {
		gameScript = (GameScript)Camera.main.gameObject.GetComponent("GameScript");
		if (!gameScript.gatherer) {
			gameScript.gatherer = true;
			gathering = true;
			for (int i = 0; i < 6; i++) {
				StartCoroutine(Gather(i));
			}
		}
	}
	void OnDestroy() {
		// The copy running the loops clears the flag so that the next instance will start them again.
		if (gathering) {
			gameScript.gatherer = false;
		}
	}
	IEnumerator Gather(int i) {
		while (true) {
			if (GameScript.shipDroid[i] > 0) {
				GatherLoot();
				// Random.Range(-3, 4) yields -3 to 3, so the jitter is -1.5 to +1.5 s. For a value
				// of 1, GetWait gives 12, so the wait falls between 10.5 and 13.5 s.
				yield return new WaitForSeconds(0.5f * Random.Range(-3, 4) + GetWait(GameScript.shipDroid[i]));
			} else {
				yield return new WaitForSeconds(10);
			}
		}
	}
	float GetWait(int a) {
		float f = 1;
		switch (a) {
		case 1:
			f = 12;
			break;
		case 2:
			f = 11;
			break;
		case 3:
			f = 10;
			break;
		case 4:
			f = 9;
			break;
		case 5:
			f = 8;
			break;
		}
		return f;
	}
	void GatherLoot() {
		gameScript.GatherLoot();
		obj.GetComponent<Animation>().Play();
		if (!GameScript.inInstance) {
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/shipdroid" + Random.Range(0,3)),  Menuu.soundLevel / 10f);
		}
	}
}
