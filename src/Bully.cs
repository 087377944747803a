/*
 * Runs an enemy that charges and fires volleys, with its decisions made on the server. There,
 * Charge sets dir, charging and jump velocities, and Spit chooses at random between a three-shot
 * volley, announced by the MakeFace RPC, and a speed burst, announced by MakeFace2. The shared
 * firing flag pauses both Charge and Update's movement during a volley. Knock sets knocking on
 * each peer that receives MakeFace, and SpeedUp changes spd, which Update reads. Awake caches
 * faceRenderer, which both RPC coroutines use to swap the face material.
 */
using UnityEngine;
using System.Collections;

public class Bully : EnemyScript
{

    public GameObject top;
    public Material top1;

    private bool firing;

    private Renderer faceRenderer;
    public Material s1;
    public Material s2;
    public Material s3;

    public GameObject head;

    /// <summary>
    /// Uses the same encoding as the other enemies: 1 for right, 0 for left and 2 for no target.
    /// </summary>
    int dir = 2;
    bool charging;

    /// <summary>
    /// This is the horizontal charge speed, 7 normally and 10 during a SpeedUp burst.
    /// </summary>
    int spd = 7;


    void Awake ()
    {
        // faceRenderer must be cached before any MakeFace RPC swaps its material.
        faceRenderer = head.GetComponent<Renderer>();
        b.GetComponent<Animation>()["i"].speed = 2;
        // Any challenge level above 0 swaps the top material to top1.
        if (GameScript.challengeLevel > 0)
        {
            top.GetComponent<Renderer>().material = top1;
        }

        if (Network.isServer)
        {

            StartCoroutine(Charge());
            StartCoroutine(Spit());
        }

        drops = new int[3] {24, 24, 24};
        Initialize(800, 7, 500, drops, 500);
        networkR2 = (NetworkR2)gameObject.GetComponent("NetworkR2");
    }

    [RPC]

    void MakeFace2 ()
    {
        StartCoroutine(SpeedUp());
    }

    /// <summary>
    /// Runs a 0.5 s windup on s2, then 2 s at speed 10 on s3, then returns to speed 7 and s1.
    /// Because it runs on every peer receiving the RPC, the face changes on each of them.
    /// </summary>
    IEnumerator SpeedUp ()
    {

        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bullyBreath"), Menuu.soundLevel / 10);
        faceRenderer.material = s2;
        yield return new WaitForSeconds(.5f);
        
        spd = 10;
        faceRenderer.material = s3;
        yield return new WaitForSeconds(2);
        
        spd = 7;
        faceRenderer.material = s1;
    }

    [RPC]

    void MakeFace ()
    {
        StartCoroutine(Knock());
    }
    
    IEnumerator Knock ()
    {
        // Knocking stays set for 1 + 0.25 + 0.25 = 1.5 s, and the server's Update does no movement
        // while it is set.
        knocking = true;
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bullyBreath"), Menuu.soundLevel / 10);
        faceRenderer.material = s2;
        yield return new WaitForSeconds (1);

        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/shroom"), Menuu.soundLevel / 10);
        faceRenderer.material = s3;

        yield return new WaitForSeconds(.25f);

        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/shroom"), Menuu.soundLevel / 10);

        yield return new WaitForSeconds(.25f);
        faceRenderer.material = s1;
        knocking = false;
    }

    IEnumerator Spit ()
    {
        while (true)
        {
            // Random.Range(6,14) gives 6 to 13, so attempts are spaced 3.0 to 6.5 s apart in 0.5 s
            // steps.
            yield return new WaitForSeconds(Random.Range(6, 14) * .5f);
            if (target)
            {
                if (Random.Range(0,2) == 0)
                {
                    // Sending to All includes the server, so Knock also sets knocking there.
                    GetComponent<NetworkView>().RPC ("MakeFace", RPCMode.All);
                    
                    if (target.transform.position.x > t.position.x)
                    e.transform.rotation = Quaternion.Euler(0, 180, 0);
                    else
                        e.transform.rotation = Quaternion.Euler(0, 0, 0);
                    
                    yield return new WaitForSeconds(.5f);
                    // A target destroyed during a wait ends the volley, and the loop goes on.
                    if (!target)
                        continue;
                    
                    if (target.transform.position.x > t.position.x)
                        e.transform.rotation = Quaternion.Euler(0, 180, 0);
                    else
                        e.transform.rotation = Quaternion.Euler(0, 0, 0);
                    
                    firing = true;
                    // Each shot is network-instantiated and aimed through EnemySet at the target's
                    // position at that moment. DontRequireReceiver lets the send pass without an
                    // error when no receiver exists.
                    GameObject p = (GameObject)Network.Instantiate(Resources.Load("proj/bully"), t.position, Quaternion.identity, 0);
                    p.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
                    // Each shot pushes the enemy back 20 away from the target and adds 4 to its
                    // upward speed.
                    if (target.transform.position.x > t.position.x)
                        r.velocity = new Vector3(-20, r.velocity.y + 4, 0);
                    else
                        r.velocity = new Vector3(20, r.velocity.y + 4, 0);
                    
                    
                    yield return new WaitForSeconds(.25f);
                    // Leaving the volley early clears firing so that Charge and Update resume.
                    if (!target)
                    {
                        firing = false;
                        continue;
                    }
                    
                    p = (GameObject)Network.Instantiate(Resources.Load("proj/bully"), t.position, Quaternion.identity, 0);
                    p.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
                    if (target.transform.position.x > t.position.x)
                        r.velocity = new Vector3(-20, r.velocity.y + 4, 0);
                    else
                        r.velocity = new Vector3(20, r.velocity.y + 4, 0);
                    
                    yield return new WaitForSeconds(.25f);
                    if (!target)
                    {
                        firing = false;
                        continue;
                    }
                    
                    p = (GameObject)Network.Instantiate(Resources.Load("proj/bully"), t.position, Quaternion.identity, 0);
                    p.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
                    if (target.transform.position.x > t.position.x)
                        r.velocity = new Vector3(-20, r.velocity.y + 4, 0);
                    else
                        r.velocity = new Vector3(20, r.velocity.y + 4, 0);
                    
                    
                    // Counting from the first shot, firing lasts 0.25 + 0.25 + 0.5 = 1 s.
                    yield return new WaitForSeconds(.5f);
                    firing = false;
                }
                
                
                
                else
                {
                    GetComponent<NetworkView>().RPC ("MakeFace2", RPCMode.All);
                    // The burst runs on in SpeedUp on each peer, while this loop just waits 0.5 s
                    // and moves on.
                    yield return new WaitForSeconds(.5f);
                }
                
            }
            
        }
        
    }
    
    IEnumerator Charge()
    {
        while (true)
        {
            // No charge starts during a volley; that pass instead sets dir to 2 and waits 2 s.
            if (target && !firing)
            {
                yield return new WaitForSeconds(.5f);
                charging = true;
                // Reading the transform of a target that is null or destroyed throws; the catch
                // clears target so later passes take the no-target branch.
                try
                {
                    // The first jump, at 20, happens only when the target is higher.
                    if (t.position.y < target.transform.position.y)
                    {
                        r.velocity = new Vector3(r.velocity.x, 20, 0);
                    }

                    if (target.transform.position.x > t.position.x)
                    {
                        dir = 1;
                    }
                    else
                    {
                        dir = 0;
                    }
                }
                catch
                {
                    target = null;
                }
                yield return new WaitForSeconds (.5f);

                try
                {
                    // This second check comes 0.5 s later. For example, with the target at y 12
                    // and self at y 3, 3 + 8 = 11 < 12, so the enemy jumps at 50.
                    if (t.position.y + 8 < target.transform.position.y)
                    {
                        r.velocity = new Vector3(r.velocity.x, 50, 0);
                    }
                }
                catch
                {
                    target = null;
                }
            }
            
            else
                dir = 2;
            // A pass with a target takes 0.5 + 0.5 + 2 = 3 s, and charging stays set for the last
            // 2.5 s of it.
            yield return new WaitForSeconds (2);
            charging = false;
        }
    }

    void Update ()
    {

        if (Network.isServer)
        {
            // Firing also stops the charge movement, so the recoil velocity from a shot is not
            // overwritten.
            if (target && !knocking && !dead && !firing)
            {
                if (dir == 1)
                {
                    if (charging)
                    {
                        networkR2.mode = 0;
                        e.transform.rotation = Quaternion.Euler(0, 180, 0);
                        r.velocity = new Vector3(spd, r.velocity.y, 0);
                    }
                    else
                        networkR2.mode = 0;
                }
                else if (dir == 0)
                {
                    if (charging)
                    {
                        networkR2.mode = 0;
                        e.transform.rotation = Quaternion.Euler(0, 0, 0);
                        r.velocity = new Vector3(-spd, r.velocity.y, 0);
                    }
                    else
                        networkR2.mode = 0;
                }
                else
                    networkR2.mode = 0;
            }

            // Falling faster than 20 is clamped back to -19.
            if (r.velocity.y < -20)
            {
                r.velocity = new Vector3(r.velocity.x, -19, 0);
            }
        }

    }

	
	
}
