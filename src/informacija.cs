using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using infoBar;

/// <summary>
/// Downloads the collected info bar texts once; the static fields keep them for later scenes, and
/// UiTextBarInfo takes its texts from them by saveName.
/// </summary>
public class informacija : MonoBehaviour {

    public bool debug;
    public static informaciniaiTekstai[] info;
    public static bool updated;

    public static string failas = "informacija";
    public string url = "localhost/text/";
    public string name = "informacija.txt";

    void Start() {
        if (!updated) StartCoroutine(Load());
    }

    IEnumerator Load() {

        if (debug) console.print = "conecting...";

        string linkas = url + name;

        WWW www = new WWW(linkas);
        yield return www;

        // updated stays false on error, so UiTextBarInfo keeps its own text files.
        if (www.error == null) {
            info = TextLoader(www.text);
            updated = true;
            if (debug) console.print = "www OK: " + info.Length;
        }

        else if (debug) console.print = "www error: " + linkas;
    }

    public static informaciniaiTekstai GetInfoBarData(GameObject objektas) {
        UiTextBarInfo bar = objektas.GetComponent<UiTextBarInfo>();
        return new informaciniaiTekstai(bar.saveName, bar.infoTextPavadinimas, bar.infoTextAprasymas);
    }

    /// <summary>
    /// One line a field: the id, the count of titles and the titles, the count of texts and the
    /// texts. A line break in a title or text is kept as \n (\r as \r and \ as \\).
    /// </summary>
    public static void SaveText(informaciniaiTekstai[] tekstai) {
        List<string> eilutes = new List<string>();
        foreach (informaciniaiTekstai t in tekstai) {
            eilutes.Add(t.id);
            eilutes.Add(t.pavadinimas.Length + string.Empty);
            eilutes.AddRange(System.Array.ConvertAll(t.pavadinimas, Eilute));
            eilutes.Add(t.tekstas.Length + string.Empty);
            eilutes.AddRange(System.Array.ConvertAll(t.tekstas, Eilute));
        }
        TxtLoader.SaveList(eilutes.ToArray(), failas);
    }

    public static informaciniaiTekstai[] TextLoader(string txtFile) {
        string[] eilutes = txtFile.Replace("\r", string.Empty).Split('\n');
        List<informaciniaiTekstai> tekstai = new List<informaciniaiTekstai>();
        int i = 0;
        while (i + 1 < eilutes.Length) {
            string id = eilutes[i];
            string[] pavadinimai = Eilutes(eilutes, ref i);
            string[] textai = Eilutes(eilutes, ref i);
            tekstai.Add(new informaciniaiTekstai(id, pavadinimai, textai));
            i++;
        }
        return tekstai.ToArray();
    }

    // reads the count on the line after i and that many lines after it; i ends on the last one read
    static string[] Eilutes(string[] eilutes, ref int i) {
        int kiekis = int.Parse(eilutes[++i]);
        string[] dalis = new string[kiekis];
        System.Array.Copy(eilutes, i + 1, dalis, 0, kiekis);
        i += kiekis;
        return System.Array.ConvertAll(dalis, Regex.Unescape);
    }

    static string Eilute(string tekstas) {
        return (string.Empty + tekstas).Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
    }
}
