/*
 * Plays or stops the attached audio source and swaps every listed button image to the On or Off
 * sprite to match; Start applies the inspector value of offOn.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiAudio : MonoBehaviour
{
    public bool offOn = false;
    
    public Sprite On;
    public Sprite Off;
    public Image[] buttons;

    void Start()
    {
        UpdateButon();
    }

    private void UpdateButon()
    {
        if (offOn)
        {
            ButtonOn();
        }
        else
        {
            ButtonOff();
        }
    }

    private void ButtonOff()
    {
        audio.Stop();
        for (int i = 0; i < buttons.Length; i++) 
        {
            buttons[i].sprite = Off;
        }
    }

    private void ButtonOn()
    {
        audio.Play();
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].sprite = On;
        }
    }

    /// <summary>
    /// Each call flips the flag, then plays or stops accordingly.
    /// </summary>
    public void OffOn()
    {
        offOn = !offOn;
        UpdateButon();
    }
}
