/*
 * Holds one public int, mode, and no behaviour.
 */
using UnityEngine;
using System.Collections;

public class NetworkR2 : MonoBehaviour {

	public int mode;
}
