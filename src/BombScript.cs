/*
 * Lets the owner of the object's network view destroy the bomb across the network. On Start, only
 * the owner runs Die2; the Die RPC lets the same sequence be started by a call. Die2 sends a
 * buffered, print-only RPC to every peer five times, waits 1 s, clears the view's buffered RPCs
 * and then network-destroys the object.
 */
using UnityEngine;
using System.Collections;

public class BombScript : MonoBehaviour
{

    void Start ()
    {
        if (GetComponent<NetworkView>().isMine)
        {
            print("bomb is mine");
            StartCoroutine(Die2());
        }
        
        else
            print("bomb is not mine");
    }
    
    [RPC]
    
    void Die()
    {
        StartCoroutine(Die2());
    }

    [RPC]

    IEnumerator Die2()
    {
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        yield return new WaitForSeconds(1);
        // Buffered RPCs are cleared before the destroy so that peers joining later do not replay
        // calls for a view that no longer exists.
        Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
        Network.Destroy(gameObject); 
    }

    [RPC]

    void FUCK ()
    {
        print("fuck");
    }
}
