/*
 * Highlights one button from a list so that it matches the shared UiControl.selected index. Start
 * can build the list from the buttonName children of bodyList, giving each its id, the info bar, a
 * number and a label. It then pushes its own selected value into UiControl.selected. Update
 * re-syncs whenever that shared value changes. With firstNone set, index 0 lights nothing and
 * index n lights button n-1.
 */
using UnityEngine;

public class UIButtonSelected : MonoBehaviour {
	public bool firstNone;
    public GameObject[] buttonList;
    public int selected;
    public UiTextBarInfo infoBar;

    buttonName[] button;
    public GameObject bodyList;
    public bool numeruoti;

    public string[] pavadinimai;

	void Start () {
        if (bodyList) {
            GetList(bodyList);
        }
        UiControl.selected = selected;
        updateSelected();
	}

    void GetList(GameObject objektas) {
        button = objektas.GetComponentsInChildren<buttonName>();
        buttonList = new GameObject[button.Length];
        for (int i = 0; i < button.Length; i++)
        {
            button[i].id = i;
            button[i].infobarUi = infoBar;
            if (numeruoti) {
                // Numbers shown are one-based, so child 0 displays "1".
                button[i].nr.text = (string.Empty + (i + 1));
            }
            buttonList[i] = button[i].spalva;
            // Children beyond the length of pavadinimai get an empty label.
            if (i < pavadinimai.Length) {
                button[i].name.text = pavadinimai[i];
            } else {
                button[i].name.text = string.Empty;
            }
        }
    }

	void Update () {
        if (UiControl.selected != selected) {
            updateSelected();
        }
        
    }

    void updateSelected() {
        selected = UiControl.selected;
        OffAll();
        if (firstNone)
        {
            if (selected > 0)
            {
                On(selected-1);
            }
        }
        else
        {
            On(selected);
        }
    }

    void OffAll() {
        foreach (GameObject buttonS in buttonList)
        {
            buttonS.SetActive(false);
        }
    }

    void On(int nr) {
        // An index past the end of the list is ignored, so no button lights.
        if (nr > buttonList.Length-1) {
            return;
        }
        buttonList[nr].SetActive(true);
    }
}
