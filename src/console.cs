/*
 * Shows the static print string in tekstas, writing the Text only when the string changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class console : MonoBehaviour {
    public Text tekstas;
    public static string print;
    string printed;

    void Update() {
        if (printed != print) {
            printed = print;
            tekstas.text = print;
        }
    }
}
