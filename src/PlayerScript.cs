/*
 * Only shared statics: two GameObject references and two bool flags.
 */
using UnityEngine;
using System.Collections;

public class PlayerScript : MonoBehaviour {

	public static GameObject mCamera, curInteractObj;
	public static bool beamed, beaming;
}
