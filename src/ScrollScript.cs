/*
 * Scrolls a renderer's main texture horizontally, chosen by flags at Start. With NEW set, Update
 * derives the offset from Time.time * scrollSpeed every frame. Otherwise Start launches a
 * coroutine that steps the offset by 0.01 when fore is set or by 0.001 when it is not, moving
 * positive normally and negative when reverse is set, once every speed seconds.
 */
using System.Collections;
using UnityEngine;

public class ScrollScript : MonoBehaviour
{
    public float scrollSpeed;
    public bool reverse;
    public bool fore;
    public float speed;
    public bool NEW;

    void Start()
    {
		// With NEW set, no coroutine starts here; all the movement comes from Update.
		if (NEW)
		{
		}
        else if (reverse)
            StartCoroutine(Scroll2());
        else
            StartCoroutine(Scroll());
    }
	
	void Update()
	{
		if (NEW)
		{
			// The offset is absolute rather than accumulated, so the same time always gives the
			// same offset.
			float offset = (Time.time * scrollSpeed);
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, 0);
		}
	}

    IEnumerator Scroll3()
    {
        Renderer r = gameObject.GetComponent<Renderer>();

        while (true)
        {
            float offset = (Time.time * scrollSpeed);
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, 0);
        }
        yield break;
    }

    IEnumerator Scroll()
    {
        Renderer r = gameObject.GetComponent<Renderer>();

        while (true)
        {
            if (fore)
                r.material.mainTextureOffset = new Vector2(r.material.mainTextureOffset.x + 0.01f, 0);
            else
                r.material.mainTextureOffset = new Vector2(r.material.mainTextureOffset.x + 0.001f, 0);
            // Step size is fixed per wake-up, so the scroll rate is step / speed; for example,
            // 0.01 every 0.05 s is 0.2 units per second.
            yield return new WaitForSeconds(speed);
        }
    }

    IEnumerator Scroll2()
    {
        Renderer r = gameObject.GetComponent<Renderer>();

        while (true)
        {
            if (fore)
                r.material.mainTextureOffset = new Vector2(r.material.mainTextureOffset.x - 0.01f, 0);
            else
                r.material.mainTextureOffset = new Vector2(r.material.mainTextureOffset.x - 0.001f, 0);
            // The mirror of Scroll, with the same step sizes in the negative direction.
            yield return new WaitForSeconds(speed);
        }
    }
}
