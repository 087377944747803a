/*
 * Item record of id, stack count q, exp, tier, corrupted and the aspect and aspectLvl arrays; the
 * arrays are kept by reference, not copied.
 */
using UnityEngine;
using System.Collections;

public class Item {

	public int id, q, exp, tier, corrupted;
	public int[] aspect, aspectLvl;

	public Item(int id, int q, int exp, int tier, int corrupted, int[] aspect, int[] aspectLvl){
		this.id = id;
		this.q = q;
		this.exp = exp;
		this.tier = tier;
		this.corrupted = corrupted;
		this.aspect = aspect;
		this.aspectLvl = aspectLvl;
	}
}
