/*
 * Holds references for one body element; Awake defaults selectObject to itself, disables the line
 * animator, and hides offOn together with the line renderer.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LineRenderer))]
public class UiBodyElements : MonoBehaviour
{
    public int nr = -1;

    //Color
    public GameObject selectObject;
    public int colorId = 0;

    // Text
    public Text tekstas;

    //animation
    public LineAnimation lineAnimator;

    //text
    public bool textOff = false;
    public GameObject offOn;

    public LineRenderer linija;

    // Use this for initialization
    void Awake()
    {
        if (!selectObject)
        {
            selectObject = this.gameObject;
        }

        linija = GetComponent<LineRenderer>();

        if (lineAnimator)
        {
            lineAnimator.enabled = false;
        }

        // The line renderer is hidden only when an offOn object is assigned, so elements without
        // one keep their line visible.
        if (offOn)
        {
            offOn.SetActive(false);
            if (linija)
            {
                linija.enabled = false;
            }

        }
    }

    private void UpdateText(string txt)
    {
      
    }
}
