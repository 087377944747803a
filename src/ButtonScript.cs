/*
 * Shows buttonHover and plays hoverSound while the mouse is over the object, and hides buttonHover
 * on exit and on each enable so it never starts out visible.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

    public AudioClip hoverSound;

    public GameObject buttonHover;

    

    void OnMouseEnter ()
    {
        buttonHover.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(hoverSound);
    }
    
    void OnMouseExit ()
    {
        buttonHover.SetActive(false);
    }

    void OnEnable ()
    {
        buttonHover.SetActive(false);
    }



}
