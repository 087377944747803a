/*
 * When Set is called it passes fth on to healObj through Set, enables healObj's collider 0.2 s
 * later, and destroys this object 1 s after that.
 */
using UnityEngine;
using System.Collections;

public class BubbleScript : MonoBehaviour {

    public GameObject healObj;
    
    
    void Set (int fth)
    {
        healObj.SendMessage("Set", fth);
        StartCoroutine(Dood());
    }
    
    IEnumerator Dood ()
    {
        yield return new WaitForSeconds(.2f);
        healObj.GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
}
