/*
 * Runs a boss enemy. Awake sets up its animation layers and stats, and the server alone runs
 * Behavior while hp is above 0. Each pass of Behavior faces the target and rolls an action; only
 * the movement roll sets dir, spd and moving, which Update turns into r.velocity. The Swords, Bolt
 * and Summon RPCs each start a coroutine that plays an animation and a sound and spawns objects on
 * the peer that runs it. Summon network-instantiates its minion only on the server, and every
 * Behavior pass ends with a 1 s wait after which moving is cleared.
 */
using UnityEngine;
using System.Collections;

public class BossBase : EnemyScript 
{
    public AudioClip demonswordd;
    public AudioClip demonprojj;

    public GameObject wing1;
    public GameObject wing2;

    public Material wing11;
    public Material wing21;
    public GameObject head;
    public Material blackHead;
    
    
    private bool attacking;
    
    private Vector3 dir;
    private bool moving;

    public GameObject[] particle = new GameObject[2];
    
    /// <summary>
    /// Update multiplies spd by the unit vector dir; Behavior sets 3 when the boss approaches and 8
    /// when it retreats.
    /// </summary>
    private float spd = 5;
    
	void Awake ()
    {
        // Idle sits on layer 0 and both attack clips on layer 1, so an attack takes precedence
        // over idle while it plays.
        b.GetComponent<Animation>()["i"].layer = 0;
        b.GetComponent<Animation>()["a1"].layer = 1;
        b.GetComponent<Animation>()["a2"].layer = 1;
        
        // The drops array holds three entries, all zero.
        drops = new int[3];
        Initialize(35000, 20, 6000, drops, 6000);
        if (Network.isServer)
        {
            StartCoroutine(Behavior());
        }
	}
        
    
    [RPC]
    void EE ()
    {
        // Repeats the facing step from Behavior, and it sends the aud RPC to all peers whenever
        // the target is not to the right.
        if (target.transform.position.x > t.position.x)
            e.transform.localRotation = Quaternion.Euler(0, 180, 0);
        else
        {
            GetComponent<NetworkView>().RPC("aud", RPCMode.All);
            e.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }
    
    
    
    IEnumerator Behavior ()
    {
        
        // The loop, and with it all server-side movement choices, ends once hp drops to 0 or
        // below.
        while (hp > 0)
        {
            if (target != null)
            {
                if (target.transform.position.x > t.position.x)
                    e.transform.localRotation = Quaternion.Euler(0, 180, 0);
                else
                {
                    GetComponent<NetworkView>().RPC("aud", RPCMode.All);
                    e.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
                    
                    
                // The roll picks this pass's action.
                int roll = Random.Range(0,12);
                
                if (roll < 3)
                {
                    yield return new WaitForSeconds(.5f);
                    // A target destroyed during the wait starts no move, and the loop goes on.
                    if (target == null)
                        continue;
                    
                    // One time in four the boss approaches at speed 3; otherwise it retreats away
                    // from the target at speed 8.
                    if (Random.Range(0,4) == 0)
                    {
                        dir = target.transform.position - t.position;
                        spd = 3;
                    }
                    
                    else
                    {
                        spd = 8;
                        dir = t.position - target.transform.position;    
                    }
                    // Normalizing makes spd alone set the speed. For example, an offset of (6,8,0)
                    // becomes (0.6,0.8,0), and with spd 8 that gives a velocity of (4.8,6.4,0).
                    dir.Normalize();
                    
                    moving = true;
                }
                
                else if (roll < 7)
                {
                    yield return new WaitForSeconds(2);
                    
                }
                
                else if (roll < 10)
                {
                    yield return new WaitForSeconds(2);
                    
                }
                
                else
                {
                    yield return new WaitForSeconds(2);
                }
            }
            // A move pass lasts 0.5 s plus this 1 s, and the boss moves only during this second
            // before moving is cleared.
            yield return new WaitForSeconds(1);
            moving = false;
        }
    }
    
    [RPC]
    void Swords (int f)
    {
        StartCoroutine(Swords2(f));
    }
    
    /// <summary>
    /// Plays a1 forward, then drops four swords 15 units above the boss 0.5 s apart, passing f to
    /// each through Sett.
    /// </summary>
    IEnumerator Swords2 (int f)
    {
        b.GetComponent<Animation>()["a1"].speed = 1;
        b.GetComponent<Animation>().Play("a1");
        
        yield return new WaitForSeconds(1);
        
        GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10);
        GameObject sword = (GameObject)Instantiate(Resources.Load("haz/demonsword"), new Vector3(t.position.x, t.position.y + 15, 0), Quaternion.identity);
        sword.SendMessage("Sett", f);
        yield return new WaitForSeconds(.5f);
        
        GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10);
        sword = (GameObject)Instantiate(Resources.Load("haz/demonsword"), new Vector3(t.position.x, t.position.y + 15, 0), Quaternion.identity);
        sword.SendMessage("Sett", f);
        yield return new WaitForSeconds(.5f);
        
        GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10);
        sword = (GameObject)Instantiate(Resources.Load("haz/demonsword"), new Vector3(t.position.x, t.position.y + 15, 0), Quaternion.identity);
        sword.SendMessage("Sett", f);
        yield return new WaitForSeconds(.5f);
        
        GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10);
        sword = (GameObject)Instantiate(Resources.Load("haz/demonsword"), new Vector3(t.position.x, t.position.y + 15, 0), Quaternion.identity);
        sword.SendMessage("Sett", f);
        
        
        yield return new WaitForSeconds(2);
    }
    
    [RPC]
    void Bolt (int f)
    {
        StartCoroutine(Bolt2(f));
    }
    
    IEnumerator Bolt2 (int f)
    {
        // A speed of -1 with time set to the clip length plays a1 backward from its end.
        b.GetComponent<Animation>()["a1"].speed = -1;
        b.GetComponent<Animation>()["a1"].time = b.GetComponent<Animation>()["a1"].length;
        b.GetComponent<Animation>().Play("a1");
        yield return new WaitForSeconds(.6f);
        
        GetComponent<AudioSource>().PlayOneShot(demonprojj, Menuu.soundLevel / 10);
        GameObject bolt = (GameObject)Instantiate(Resources.Load("proj/demonProj"), new Vector3(t.position.x, t.position.y, 0), Quaternion.identity);
        // The bolt is sent toward a point f*5 units along x from the boss, so f = -1 aims 5 units
        // to the left.
        bolt.SendMessage("SetDemon", new Vector3 (t.position.x + f*5, t.position.y, 0));
        yield return new WaitForSeconds(2);
    }
    
    [RPC]
    void Summon (int f)
    {
        StartCoroutine(Summon2(f));
    }
    
    IEnumerator Summon2 (int f)
    {
        b.GetComponent<Animation>().Play("a2");
        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/demonsl"), Menuu.soundLevel / 10);
        // The sound and animation play on every peer that runs this, but only the server
        // network-instantiates the minion, so a single copy exists across peers.
        if (Network.isServer)
        {
            Network.Instantiate(Resources.Load("e/demonsliver"), t.position, Quaternion.identity, 0);       
        }
    }
    
    void Update ()
    {
        // Z is forced to 0 on each frame so the boss stays on the z = 0 plane.
        t.position = new Vector3(t.position.x, t.position.y, 0);
        
        if (Network.isServer)
        {
            // Velocity is set only on the server, and only while moving is set and knocking is
            // not.
            if (target && moving && !knocking)
            {
                r.velocity = dir * spd;
            }
        }
    }
}
