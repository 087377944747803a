/*
 * Drives a small enemy's behaviour on the server: it occasionally yawns, turns around, and walks
 * for 3 s. Behavior sets the moving and yawning flags on a timer, and Update turns them into
 * velocity and networkR2.mode. The audio goes to all peers through the aud1 RPC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShmooScript : EnemyScript
{
    bool moving;
    bool yawning;

    void Awake()
    {
        networkR2 = (NetworkR2)gameObject.GetComponent("NetworkR2");
        b.GetComponent<Animation>()["i"].layer = 0;
        b.GetComponent<Animation>()["a"].layer = 1;
        b.GetComponent<Animation>()["r"].layer = 0;
        b.GetComponent<Animation>()["r"].speed = 0.5f;
        drops = new int[3] { 21, 21, 0 };
        Initialize(15, 0, 4, drops, 0);
        // Only the server runs Behavior; clients just play RPCs and receive state.
        if (Network.isServer)
            StartCoroutine(Behavior());
    }

    [RPC]
    void aud1()
    {
        GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/shmoo") as AudioClip, Menuu.soundLevel / 10f);
    }

    IEnumerator Behavior()
    {
        yield return new WaitForSeconds(1f);
        // Gravity is switched on only after a 1 s settle.
        r.useGravity = true;
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // 1 in 5 passes yawn; the RPC plays the sound on every peer.
            if (Random.Range(0, 5) == 0)
            {
                GetComponent<NetworkView>().RPC("aud1", RPCMode.All);
                yawning = true;
                yield return new WaitForSeconds(0.5f);
                yawning = false;
            }
            // The ints 5–9 times 0.2 give 1.0–1.8 s.
            yield return new WaitForSeconds(Random.Range(5, 10) * 0.2f);
            // Euler(0,180,0) has quaternion y = 1 and Euler(0,0,0) has y = 0, so this toggles
            // between the two facings.
            if (e.transform.rotation.y > 0)
                e.transform.rotation = Quaternion.Euler(0, 0, 0);
            else
                e.transform.rotation = Quaternion.Euler(0, 180, 0);
            // A 50% chance to walk, for 3 s.
            if (Random.Range(0, 2) == 0)
            {
                networkR2.mode = 5;
                moving = true;
                yield return new WaitForSeconds(3f);
                moving = false;
            }
        }
    }

    void Update()
    {
        if (Network.isServer)
        {
            // knocking overrides walking. Facing 180 (rotation.y > 0) moves at +2, otherwise at
            // -2, keeping the vertical velocity.
            if (moving && !knocking)
            {
                networkR2.mode = 5;
                if (e.transform.rotation.y > 0)
                    r.velocity = new Vector3(2f, r.velocity.y, 0f);
                else
                    r.velocity = new Vector3(-2f, r.velocity.y, 0f);
            }
            else if (yawning)
                networkR2.mode = 1;
            else
                networkR2.mode = 0;
        }
    }
}
