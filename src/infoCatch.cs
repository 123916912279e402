/*
 * Collects info-bar text sets during play. Pressing F finds the object named "UiInfoBar" and, if
 * it differs from the last one found, asks informacija for its data. Pressing S hands every
 * collected set to informacija.SaveText.
 */
using UnityEngine;
using System.Collections.Generic;
using infoBar;

public class infoCatch : MonoBehaviour {
    GameObject infoBar, lastInfoBar;
    bool prideti;
    public List<infoBar.informaciniaiTekstai> values = new List<infoBar.informaciniaiTekstai>();
    public List<string> vardai = new List<string>();

    informaciniaiTekstai[] infoTekstas, oldList;

	void Start () {
	
	}
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.S)) {
            Save();
        }
        if (Input.GetKeyDown(KeyCode.F)) {
            FindInfoBar();
        }
	}

    void FindInfoBar() {
        infoBar = GameObject.Find("UiInfoBar");
        if (infoBar!=lastInfoBar) {
            lastInfoBar = infoBar;
            Prideti(infoBar);
        }
    }

    void Prideti(GameObject obj) {
        infoBar.informaciniaiTekstai info = informacija.GetInfoBarData(obj);
        // A duplicate id is skipped, so the first set found for each id is kept.
        if (vardai.Contains(info.id)) { }
        else {
            vardai.Add(info.id);
            values.Add(info);
        }
    }

    void Save() {
        infoTekstas = values.ToArray();
        informacija.SaveText(infoTekstas);
    }
}
