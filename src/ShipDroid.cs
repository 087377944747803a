/*
 * Moves a ship droid on a cycle: it idles, dips to a random point about 20 units below, stays
 * there for a tier-dependent time, then eases back to where it started. ChangeDir sets path and
 * gatherPos, and Update moves toward whichever target path selects.
 */
using UnityEngine;
using System.Collections;

public class ShipDroid : MonoBehaviour
{
    Vector3 finalPos;
    Transform t;
    int path;
    Vector3 gatherPos;
    public GameObject b;
    int tier;

    Vector3 awayPos;

    /// <summary>
    /// Also swaps the visible material to "mat/sd" followed by the tier number.
    /// </summary>
    void SetTier(int a)
    {
        tier = a;
        b.GetComponent<Renderer>().material = Resources.Load("mat/sd" + a) as Material;
    }

    void Start()
    {
        awayPos = transform.position;
        t = transform;
        finalPos = t.position;
        StartCoroutine(ChangeDir());
    }

    /// <summary>
    /// Tiers 1–5 map to 10 down to 6 seconds; any other tier keeps the default of 10.
    /// </summary>
    int GetTierWait()
    {
        int a = 10;
        switch (tier)
        {
            case 1:
                a = 10;
                break;
            case 2:
                a = 9;
                break;
            case 3:
                a = 8;
                break;
            case 4:
                a = 7;
                break;
            case 5:
                a = 6;
                break;
        }
        return a;
    }

    IEnumerator ChangeDir()
    {
        while (true)
        {
            // The ints 4–9 times 0.4 give an idle time of 1.6–3.6 s.
            yield return new WaitForSeconds(UnityEngine.Random.Range(4, 10) * 0.4f);
            // x is offset by an int from -10 to 10, z is forced to 0.
            gatherPos = new Vector3(t.position.x + UnityEngine.Random.Range(-10, 11), t.position.y - 20, 0);
            path = 1;
            // For example, tier 3 gives 8 s plus or minus 0.9 s at the gather point.
            yield return new WaitForSeconds(GetTierWait() + UnityEngine.Random.Range(-3, 4) * 0.3f);
            awayPos = t.position;
            path = 0;
        }
    }

    void Update()
    {
        // A lerp factor of 2 * deltaTime closes a fixed fraction of the remaining distance each
        // frame, so the approach eases in and never quite arrives. finalPos is the Start position.
        if (path == 0)
            t.position = Vector3.Lerp(t.position, finalPos, 2.0f * Time.deltaTime);
        else
            t.position = Vector3.Lerp(t.position, gatherPos, 2.0f * Time.deltaTime);
    }
}
