/*
 * Pairs an int id with a GameObject, stored as given.
 */
using UnityEngine;
using System.Collections;

public class PackageChip {

	public int id;
	public GameObject obj;

	public PackageChip(int id, GameObject obj){
		this.id = id;
		this.obj = obj;
	}
}
