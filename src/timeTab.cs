/*
 * Fills a tab's display from updateInfo's arguments: text, date string and sprite go to their UI
 * elements, and one colour tints both colour images; any unassigned reference is skipped.
 */
using UnityEngine;
using UnityEngine.UI;


public class timeTab : MonoBehaviour
{
    public GameObject paveikslelis;
    public GameObject textas;
    public GameObject metai;
    public GameObject colorBox;
    public GameObject colorApskritimas;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Each assigned target must carry a Text or Image component, since GetComponent's result is
    /// used directly.
    /// </summary>
    public void updateInfo(string txtInfo, string txtdate, Sprite imgSource, Color spalva)
    {
        if (textas)
        {
            textas.GetComponent<Text>().text = txtInfo;
        }
        if (metai)
        {
            metai.GetComponent<Text>().text = txtdate;
        }
        if (paveikslelis)
        {
            paveikslelis.GetComponent<Image>().sprite = imgSource;
        }

        if (colorBox)
        {
            colorBox.GetComponent<Image>().color = spalva;
        }

        if(colorApskritimas)
        {
            colorApskritimas.GetComponent<Image>().color = spalva;
        }
    }

}
