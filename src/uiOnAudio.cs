/*
 * Activates every audioOn object in the first Awake only. The static flag stays set afterwards, so
 * later instances skip this.
 */
using UnityEngine;

public class uiOnAudio : MonoBehaviour {
    public GameObject[] audioOn;
    public static bool instaled;
    void Awake() {
        if (!instaled) {
            Instal();
        }
    }

    void Instal() {
        instaled = true;
        foreach (GameObject audioOnGo in audioOn)
        {
            audioOnGo.SetActive(true);
        }
    }

}
