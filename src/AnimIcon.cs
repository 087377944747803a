/*
 * Plays the Animation when anim turns 1 and stops it for any other value, acting only on a change.
 */
using UnityEngine;
using System.Collections;

public class AnimIcon : MonoBehaviour {

	public int anim;
	int playing = -1;

	void Update(){
		if(anim != playing){
			playing = anim;
			if(anim == 1)
				GetComponent<Animation>().Play();
			else
				GetComponent<Animation>().Stop();
		}
	}
}
