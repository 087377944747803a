/*
 * Moves the camera to follow the player, who is set through StartCamera. On each frame Update
 * picks one mode: a fixed spot when there is no player, easing to 2 units above the player when
 * deathCamera is set or when the inventory or pause is open, and otherwise a focus point pulled
 * toward the mouse. In those mouse modes dLimit, set from GameScript's flags, caps how far that
 * pull can go. Every easing mode uses Vector3.Lerp with a factor of 5 times Time.smoothDeltaTime.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{

    Transform player;
    Transform t;
    
    MenuScript mScript;
    GameScript gameScript;

    bool deathCamera;
    
    /// <summary>
    /// This is the largest distance, in world units, that the focus may move from the player toward
    /// the mouse.
    /// </summary>
    int dLimit = 1;
    
    private float smoothTime = 0.15f;
    private Vector3 velocity = Vector3.zero;
    
    void Awake ()
    {
        mScript = (MenuScript)gameObject.GetComponent ("MenuScript");
        t = transform;
        gameScript = (GameScript)gameObject.GetComponent("GameScript");
    }
    
    void DeathCamera ()
    {
        deathCamera = true;
    }
    
    void DeathCamera0 ()
    {
        deathCamera = false;
    }

    void StartCamera (GameObject p)
    {
        player = p.transform;
    }
    
    void RemovePlayer ()
    {
        
    }
    
    float GetAvgX ()
    {
        // Takes the midpoint between the player and the mouse, then clamps it to dLimit. For
        // example, with the player at x 0 and the mouse at x 10, avg is 5; with dLimit 1, dif 5 ≥
        // 1 gives 1, while with dLimit 7 it stays 5.
        float avg = (player.position.x + Camera.main.ScreenToWorldPoint (Input.mousePosition).x) * .5f;

        float dif = avg - (player.position.x);
        if (dif >= dLimit)
        {
            avg = player.position.x + dLimit;
        }
        else if (dif <= -dLimit)
        {
            avg = player.position.x - dLimit;
        }

        return avg;
    }
    
    float GetAvgY ()
    {
        // Works the same way on y, but measured from a point 2 units above the player.
        float avg = (player.position.y + 2 + Camera.main.ScreenToWorldPoint (Input.mousePosition).y) * .5f;

        float dif = avg - (player.position.y + 2);
        if (dif >= dLimit)
        {
            avg = player.position.y + 2 + dLimit;
        }
        else if (dif <= -dLimit)
        {
            avg = player.position.y + 2 - dLimit;
        }

        return avg;
    }

    void OnLevelWasLoaded(int level)
    {

    }

    void Update() {
        
        if (!player)
        {
            t.position = new Vector3(0, 0, -5);
        }
        
        else if (deathCamera)
        {
            // Each frame covers 5·smoothDeltaTime of the remaining gap, so about 10% at 0.02 s per
            // frame.
            t.position = Vector3.Lerp (t.position, new Vector3(player.position.x, player.position.y + 2, -5), 5f * Time.smoothDeltaTime);
        }
        
        else if (GameScript.dead)
        {
            Vector3 pnt = new Vector3(GetAvgX(), GetAvgY(), -5);
            // The limit is set after the point is computed, so the value 4 takes effect from the
            // next frame.
            dLimit = 4;
            t.position = Vector3.Lerp (t.position, pnt, 5f * Time.smoothDeltaTime);
        }
        
        else if (!GameScript.inventoryOpen && !GameScript.pausing)
        {
            // The limits are 20 in build mode, 1 outside combat and 7 in combat.
            if (!GameScript.combatMode)
            {
                if (GameScript.buildMode)
                {
                    dLimit = 20;
                }
                
                else
                {
                    dLimit = 1;
                }
            }
            
            else if (GameScript.dead)
            {
                dLimit = 15;
            }
            
            else
            {
                dLimit = 7;
            }
            
            
            
            Vector3 pnt = new Vector3(GetAvgX(), GetAvgY(), -5);
            t.position = Vector3.Lerp (t.position, pnt, 5f * Time.smoothDeltaTime);
        }
        
        else
        {
            t.position = Vector3.Lerp (t.position, new Vector3(player.position.x, player.position.y + 2, -5), 5f * Time.smoothDeltaTime);
        }
        
        

    }
}
