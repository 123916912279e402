/*
 * A list button that holds its index and an info bar; pressing it calls UpdateInfoTextAll with
 * that index. SetUp shows the number exactly as given, with no one-based shift.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonName : MonoBehaviour {
    public int id;
    public Text nr, name;
    public GameObject spalva;
    public UiTextBarInfo infobarUi;

    public void SetUp(int numeris,string pavadinimas, UiTextBarInfo infoBar) {
        infobarUi = infoBar;
        id = numeris;
        nr.text = (numeris + string.Empty);
        name.text = pavadinimas;
    }

    public void paspausti() {
        if (!infobarUi) {
            return;
        }
        infobarUi.UpdateInfoTextAll(id);
    }
}
