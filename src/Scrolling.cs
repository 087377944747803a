/*
 * Scrolls the main texture vertically at scrollSpeed units per second of game time.
 */
using UnityEngine;

public class Scrolling : MonoBehaviour
{
    public Renderer r;
    public float scrollSpeed = 0.5F;

    void Start()
    {
        r = GetComponent<Renderer>();
    }

    void Update()
    {
        float offset = Time.time * scrollSpeed;
        r.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
    }
}
