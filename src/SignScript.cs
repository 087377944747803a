/*
 * Scrolls the material's texture sideways by 0.05 every 0.1 s and wraps to zero once the offset
 * reaches 10, about 20 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SignScript : MonoBehaviour {

	private Renderer r;

	void Start () {
		r = GetComponent<Renderer>();
		StartCoroutine(Scroll());
	}

	IEnumerator Scroll () {
		while(true){
			r.material.mainTextureOffset = new Vector2(r.material.mainTextureOffset.x + 0.05f, 0);
			yield return new WaitForSeconds(0.1f);
			if(r.material.mainTextureOffset.x >= 10){
				r.material.mainTextureOffset = new Vector2(0, 0);
			}
		}
	}
}
