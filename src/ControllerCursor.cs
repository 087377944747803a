/*
 * Declares two static floats, staticX and staticY, with no code of its own.
 */
using UnityEngine;
using System.Collections;

public class ControllerCursor : MonoBehaviour {

	public static float staticX, staticY;
}
