/*
 * On Start, if no list has loaded yet, a coroutine downloads url + name with WWW; on web player
 * platforms only the file name is requested. On success the text is parsed with TextLoader into
 * the static klausimai and the static loaded flag is set. Later instances then skip the download,
 * and gklausimuGeneratorius uses the downloaded list in place of its bundled file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using KlausName;

public class uzduotisLoader : MonoBehaviour {

    public bool debug;
    public static Uzduotys[] klausimai;
    public static bool loaded;

    public string url = "www.quizhost.example/files/";
    public string name = "klausimai.txt";

    // Use this for initialization
    void Start (){
        if (!loaded) StartCoroutine(Load());
    }

    IEnumerator Load() {

        if (debug) console.print = "conecting...";

        string linkas = url + name;

        if (Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer) {
            linkas = name;

        }

        WWW www = new WWW(linkas);
        yield return www;

        // On failure loaded stays false, so a later instance's Start tries again.
        if (www.error == null) {
            klausimai = TextLoader(www.text);
            loaded = true;
            if (debug) console.print = "www OK: " + klausimai.Length;
        }

        else if (debug) console.print = "www error: " + linkas;

    }

    /// <summary>
    /// Same format as the bundled file: '#' between questions, '*' between the three fields.
    /// Entries without three fields are left out.
    /// </summary>
    public static Uzduotys[] TextLoader(string txtFile) {
        // Removes only '\n'; any '\r' stays inside the fields.
        txtFile = txtFile.Replace("\n", string.Empty);
        string[] txtItems = txtFile.Split("#"[0]);

        // Sized for every item. Items that aren't three fields stay null and are removed by
        // FindAll below, so "a*b*c#d*e" gives one entry.
        Uzduotys[] klausimaiLoaded = new Uzduotys[txtItems.Length];

        for (int i = 0; i < klausimaiLoaded.Length; i++) {
            string[] txtKlausimas = txtItems[i].Split("*"[0]);

            if (txtKlausimas.Length == 3) {
                klausimaiLoaded[i] = new Uzduotys(txtKlausimas[0], txtKlausimas[1], txtKlausimas[2]);
            }
        }

        return System.Array.FindAll(klausimaiLoaded, k => k != null);
    }
}
