/*
 * Drives a jumping, charging enemy whose movement is worked out only on the server. Awake starts
 * two endless coroutines there: Attack switches the attacking flag on a fixed timer, and Charge
 * picks a direction toward the target, sets the charging flag and adds upward velocity. Update
 * reads dir, charging and attacking on every frame to set r.velocity and the facing of e, and it
 * caps the falling speed. The drops and the Initialize call run on every peer.
 */
using UnityEngine;
using System.Collections;

public class Behemoth : EnemyScript
{
    bool charging;
    bool attacking;
    /// <summary>
    /// The direction code is 1 when the target is to the right, 0 when it is to the left and 2 when
    /// there is no target; Update moves the enemy only for 0 and 1.
    /// </summary>
    int dir = 2;

    void Awake ()
    {
        if (Network.isServer)
        {
            StartCoroutine(Charge());
            StartCoroutine(Attack());
        }
        
        // The int form of Random.Range excludes its upper bound, so the second entry is 0 to 2 and
        // the third is 12 to 14.
        drops = new int[4] { 0, Random.Range(0, 3), Random.Range(12, 15), 0 };
        Initialize(100, 1, 7, drops, 99);
        networkR2 = (NetworkR2)gameObject.GetComponent("NetworkR2");
    }

    IEnumerator Attack ()
    {
        while (true)
        {
            // Each cycle is 4 s idle and then 2 s attacking, so it repeats every 6 s.
            yield return new WaitForSeconds(4);
            attacking = true;
            yield return new WaitForSeconds(2);
            attacking = false;
        }
    }

    IEnumerator Charge ()
    {
        while (true)
        {
            
            if (target)
            {
                yield return new WaitForSeconds(.5f);
                // A target destroyed during the wait ends this pass.
                if (!target)
                    continue;
                charging = true;
                
                float yPower = 20;
                // The jump is skipped only when the target is more than 2 units below and y is
                // above -3. For example, with the target at y 0 and self at y 5, 2 < 5 and 5 > -3,
                // so no jump; with the target at y 4 the enemy jumps at 20.
                if (target.transform.position.y + 2 < t.position.y && t.position.y > -3)
                {
                    
                    
                }
                else
                    r.velocity = new Vector3(r.velocity.x, yPower, 0);
                if (target.transform.position.x > t.position.x)
                {
                    dir = 1;
                }
                else
                {
                    dir = 0;
                }
                yield return new WaitForSeconds (.3f);
                // After 0.3 s a second upward push of 20 follows, whatever the target's height.
                r.velocity = new Vector3(r.velocity.x, 20, 0);
                
                
            }
            
            else
                dir = 2;
            yield return new WaitForSeconds (.2f);
            // In a pass with a target, charging stays true for 0.3 + 0.2 = 0.5 s before it is
            // cleared.
            charging = false;
        }
    }

    void Update()
    {
        
        if (Network.isServer)
        {
            if (target && !knocking && !dead)
            {
                if (dir == 1)
                {
                    // While charging, the enemy moves at 4 units/s toward dir and turns e to face
                    // that way.
                    if (charging)
                    {
                        networkR2.mode = 0;
                        e.transform.rotation = Quaternion.Euler(0, 180, 0);
                        r.velocity = new Vector3(4, r.velocity.y, 0);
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
                        r.velocity = new Vector3(-4, r.velocity.y, 0);
                    }
                    else
                        networkR2.mode = 0;
                }
                else
                    networkR2.mode = 0;
                
                
                if (attacking)
                {
                    // This tests the quaternion's y component, not an angle. The Euler(0, 0, 0)
                    // facing has y 0 and lunges at -20, and the Euler(0, 180, 0) facing has y 1
                    // and lunges at +20. This runs after the charge step, so it overrides that
                    // velocity and zeroes the vertical speed.
                    if (e.transform.rotation.y < 1)
                    {
                        r.velocity = new Vector3(-20, 0, 0);    
                    }
                    else
                    {
                        r.velocity = new Vector3(20, 0, 0);
                    }
                }
                
            }
            
            // Falling faster than 20 is clamped back to -19 on each frame.
            if (r.velocity.y < -20)
            {
                r.velocity = new Vector3(r.velocity.x, -19, 0);
            }
        }
    }

}
