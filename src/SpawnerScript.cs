/*
 * Static ints: curBiome, and seven more that GameScript.ResetStatics sets to 0.
 */
using UnityEngine;
using System.Collections;

public class SpawnerScript : MonoBehaviour {

	public static int curBiome;
	public static int perceval, wallace, gromwell, ringabolt, winston, seizer, bolgon;
}
