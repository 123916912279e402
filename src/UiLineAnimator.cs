/*
 * Runs only in the editor, because Start disables it in play mode and in builds. Each LateUpdate
 * it can collect every child that carries UiLineUpdate. For each such line it uses the UiLinija
 * children as vertices and places them in the LineRenderer. It sets the width, the label and the
 * object name from pavadinimai. It then hands the vertex transforms and the renderer to
 * UiLineUpdate so the line keeps following its points at run time. It also disables every child
 * GraphicRaycaster.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UiLineAnimator : MonoBehaviour {
    public bool getLines = true;
    public float linijosStoris;
    public float tekstoDydis = 15f;

    public GameObject[] allLines;
    public string[] pavadinimai;

    public Transform[] test;

    void Start() {
        if (Application.isPlaying || !Application.isEditor) {
            gameObject.GetComponent<UiLineAnimator>().enabled = false;
        }
    }

    void RemoveRay() {
        GraphicRaycaster[] all = GetComponentsInChildren<GraphicRaycaster>();
        foreach (GraphicRaycaster ray in all)
        {
            ray.enabled = false;
        }
    }

	void LateUpdate () {
        if (getLines) {
            GetAllLines();
	    }
        visosLinijos();
        RemoveRay();
	}

    void GetAllLines() {
        UiLineUpdate[] all = GetComponentsInChildren<UiLineUpdate>();
        allLines = new GameObject[all.Length];
        for (int i = 0; i < all.Length; i++)
        {
            allLines[i] = all[i].gameObject;
        }
    }

    void visosLinijos() {
        if (allLines.Length < 1) {
            return;
        }
        for (int a = 0; a < allLines.Length; a++)
        {
            // An empty slot ends the whole pass, so lines after it are not updated this frame.
            if (!allLines[a]) {
                return;
            }
            UiLinija[] veikeliai = allLines[a].GetComponentsInChildren<UiLinija>();
            Transform[] veikejai = new Transform[veikeliai.Length];
            for (int i = 0; i < veikeliai.Length; i++)
            {
                veikejai[i] = veikeliai[i].gameObject.transform;
            }
            LineRenderer efektasL = allLines[a].GetComponent<LineRenderer>();
            efektasL.SetWidth(linijosStoris, linijosStoris);
            test = veikejai;
            UpdateLine(veikejai, efektasL);
            if (a<pavadinimai.Length) {
                Text tekstas = allLines[a].GetComponentInChildren<Text>();
                // The first space-separated word of the label names the object, e.g. "Road A"
                // gives "line-Road".
                string[] ptext = pavadinimai[a].Split(" "[0]);
                allLines[a].name = "line-" + ptext[0];
                tekstas.text = pavadinimai[a];
                // tekstoDydis is divided by 1000, so the default 15 gives a uniform scale of
                // 0.015.
                tekstas.gameObject.transform.localScale = new Vector3(tekstoDydis / 1000, tekstoDydis / 1000, tekstoDydis / 1000);
            }
            UiLineUpdate uiL = allLines[a].GetComponent<UiLineUpdate>();
            if (uiL) {
                uiL.efectas = efektasL;
                uiL.lines = veikejai;
            }
        }
    }

    /// <summary>
    /// Sets the vertex count to the number of transforms and puts vertex i at transform i's local
    /// position. Each transform is renamed to "0" plus its one-based index, e.g. the tenth becomes
    /// "010".
    /// </summary>
    public static void UpdateLine(Transform[] linijos, LineRenderer efectas) {
        if (!efectas) {
            return;
        }
        efectas.SetVertexCount(linijos.Length);
        for (int i = 0; i < linijos.Length; i++)
        {
            linijos[i].name = ("0" + (i + 1));
            Vector3 tarp = linijos[i].localPosition;
            efectas.SetPosition(i, tarp);
        }
    }
}
