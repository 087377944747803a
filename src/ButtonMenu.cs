/*
 * Runs a menu button that shows the button material normally and the buttonSelect material under
 * the mouse. PlanetYes, PlanetNo, CanCraft and CantCraft replace that pair with materials loaded
 * from Resources. isPlanet turns off all hover reactions, storageButton skips the material swaps,
 * and minorButton skips the animations.
 */
using UnityEngine;
using System.Collections;

public class ButtonMenu : MonoBehaviour 
{

    public bool isPlanet;
    public bool storageButton;
    public bool minorButton;
    
    public Material button;
    public Material buttonSelect;

    public TextMesh[] txt = new TextMesh[2];

    /// <summary>
    /// Unless this is a storage button, enabling it resets the material and starts the delayed
    /// animation.
    /// </summary>
    void OnEnable ()
    {
        if (!storageButton)
        {
            GetComponent<Renderer>().material = button;
            StartCoroutine(Anim());
        }
    }
    
    IEnumerator Anim()
    {
        // The delay is 0 to 0.45 s in 0.05 s steps, because Random.Range(0,10) gives 0 to 9, so
        // buttons enabled together animate at staggered times.
        yield return new WaitForSeconds (Random.Range(0,10) * 0.05f);
        if (!minorButton)
        {
            GetComponent<Animation>().Play();
        }
    }

    void OnMouseEnter ()
    {
        // A locked planet gets no sound and no highlight.
        if (isPlanet)
        {
        
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/hover"), Menuu.soundLevel / 10);
            if (!storageButton)
            {
                GetComponent<Renderer>().material = buttonSelect;
                if (!minorButton)
                {    
                    // This plays the animation on txt[0], so that element must exist and carry an
                    // Animation.
                    txt[0].gameObject.GetComponent<Animation>().Play();
                }
            }
        }
    }

    void OnMouseExit ()
    {
        if (isPlanet)
        {
        
        }
        else
        {
            if (!storageButton)
            {
                GetComponent<Renderer>().material = button;
            }
        }
    }

    public void PlanetYes ()
    {
        isPlanet = false;
        button = (Material)Resources.Load("mat/planetUnlocked");
        buttonSelect = (Material)Resources.Load("mat/planetSelect");
    }

    /// <summary>
    /// Both materials are set to the locked one, so the button never shows a distinct highlight.
    /// </summary>
    public void PlanetNo ()
    {
        isPlanet = true;
        button = (Material)Resources.Load("mat/planetLocked");
        buttonSelect = (Material)Resources.Load("mat/planetLocked");
    }

    /// <summary>
    /// The value of a picks the family: 0 for forge, 1 for alchemy and 2 for ultimate; any other
    /// value changes nothing. The new material is shown at once.
    /// </summary>
    void CanCraft (int a)
    {
        if (a == 0)
        {
            button = (Material)Resources.Load("mat/forgeButton1");
            buttonSelect = (Material)Resources.Load("mat/forgeButton2");
            GetComponent<Renderer>().material = button;
        }

        else if (a == 1)
        {
            button = (Material)Resources.Load("mat/alchemyButton1");
            buttonSelect = (Material)Resources.Load("mat/alchemyButton2");
            GetComponent<Renderer>().material = button;
        }

        else if (a == 2)
        {
            button = (Material)Resources.Load("mat/ultimateButton1");
            buttonSelect = (Material)Resources.Load("mat/ultimateButton2");
            GetComponent<Renderer>().material = button;
        }
    }
    
    /// <summary>
    /// The normal and highlighted materials are both the "0" variant, so hovering shows no change.
    /// </summary>
    void CantCraft (int a)
    {
        if (a == 0)
        {
            button = (Material)Resources.Load("mat/forgeButton0");
            buttonSelect = (Material)Resources.Load("mat/forgeButton0");
            GetComponent<Renderer>().material = button;
        }
        
        else if (a == 1)
        {
            button = (Material)Resources.Load("mat/alchemyButton0");
            buttonSelect = (Material)Resources.Load("mat/alchemyButton0");
            GetComponent<Renderer>().material = button;
        }
        
        else if (a == 2)
        {
            button = (Material)Resources.Load("mat/ultimateButton0");
            buttonSelect = (Material)Resources.Load("mat/ultimateButton0");
            GetComponent<Renderer>().material = button;
        }
    }
}
