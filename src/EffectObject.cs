/*
 * Plays a pop-in zoom on any GameObject: it shrinks the object to a quarter of its x scale, grows
 * it past full size, then eases it back. Each step starts a fresh coroutine on this component
 * instead of looping. Instance points to the most recently awakened EffectObject.
 */
using UnityEngine;
using System.Collections;

public class EffectObject : MonoBehaviour
{

    public static EffectObject Instance;
    public GameObject _Object;

    public float _Scale;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
		
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void EffectZoom(GameObject g)
    {
        EffectZoom1(g);
    }

    void EffectZoom1(GameObject g)
    {
        // Only x is read, and z is forced to 1, so the effect assumes uniform x and y scale.
        float origin = g.transform.localScale.x;
        StartCoroutine(EffectZoom2(g, origin / 4, origin));
    }
    IEnumerator EffectZoom2(GameObject g, float scale,float origin)
    {
        // With an origin of 1, growth runs 0.35, 0.45 and so on in steps of 0.1 until the scale
        // reaches 1.125, which happens at 1.15 after nine steps.
        if (scale < origin + origin / 8)
        {
            scale += 0.1f;
            g.transform.localScale = new Vector3(scale, scale, 1);
            // The waits are scaled by deltaTime, so each step lasts about one frame.
            yield return new WaitForSeconds(0.9f*Time.deltaTime);
            StartCoroutine(EffectZoom2(g, scale,origin));
        }
        else
        {
            StartCoroutine(EffectZoom3(g, scale, origin));
        }


    }
    IEnumerator EffectZoom3(GameObject g, float scale, float origin)
    {
        
        if (scale > origin)
        {
            scale -= 0.05f;
            g.transform.localScale = new Vector3(scale, scale, 1);
            yield return new WaitForSeconds(0.2f*Time.deltaTime);
            StartCoroutine(EffectZoom3(g, scale, origin));
        }
        else
        {
            // The scale snaps to the original value, so float drift from the 0.05 steps never
            // leaves the object slightly too large or too small.
            scale = origin;
            g.transform.localScale = new Vector3(scale, scale, 1);
        }
    }
}
