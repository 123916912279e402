/*
 * Builds a run of questions. Awake takes the question list (the downloaded static list if it has
 * loaded, else the bundled TextAsset), optionally spawns one prefab per question in a line, then
 * Setup shuffles the list and fills each klausimas. Reset destroys the spawned children of start
 * and repeats the spawn and fill steps.
 */
using UnityEngine;
using UnityEngine.UI;
using KlausName;

public class gklausimuGeneratorius : MonoBehaviour {

    public int uzduociuKiekis = 10;
    public TextAsset txtKlausimai;
    public Uzduotys[] klausimaiLoaded;
    public Uzduotys[] klausimai;
    public Uzduotys[] klausimaiSumaisyti;
    public klausimas[] klausti; // kitas masyvas;
    public bool generuoti;
    public Transform prefab;
    public Transform start;
    public Transform pabaiga;
    private Vector3 startPos;
    private float atstumas;

    private void TxtKlausimai() {
        if (uzduotisLoader.loaded) {
            klausimaiLoaded = uzduotisLoader.klausimai;
        }
        else {
            if (!txtKlausimai) return;

            // Read as the download is: items split by '#', fields by '*', entries without three
            // fields left out.
            klausimaiLoaded = uzduotisLoader.TextLoader(txtKlausimai.text);
        }

        // Assigns a reference: klausimai, klausimaiLoaded and, after a download,
        // uzduotisLoader.klausimai all name the same array.
        klausimai = klausimaiLoaded;
    }

    // Use this for initialization
    void Awake() {
        TxtKlausimai();
        if (generuoti) GeneratePrefab();
        Setup();
    }

    public void Reset() {
        foreach (Transform child in start) {
            Destroy(child.gameObject);
        }

        if (generuoti) GeneratePrefab();
        Setup();
    }

    private void Setup() {
        Sumaisyti();

        // Reads klausti[i] and klausimaiSumaisyti[i], so both need at least uzduociuKiekis
        // entries.
        for (int i = 0; i < uzduociuKiekis; i++) {
            klausimas klaus = klausti[i];
            Uzduotys uzd = klausimaiSumaisyti[i];

            klaus.uzduotis = uzd.uzduotis;

            // The integer Range excludes its upper bound, so this is 0 or 1. Invert is true when
            // the answers keep their stored order.
            int atsakymoID = Random.Range(0, 2);

            if (atsakymoID == 1) {
                klaus.atsakymas1 = uzd.atsakymas1;
                klaus.atsakymas2 = uzd.atsakymas2;
                klaus.Invert = true;
            }

            else {
                klaus.atsakymas1 = uzd.atsakymas2;
                klaus.atsakymas2 = uzd.atsakymas1;
                klaus.Invert = false;
            }

        }
    }

    private void GeneratePrefab() {
        // Clamps the count so no more prefabs are spawned than there are questions.
        if (klausimai.Length < uzduociuKiekis) uzduociuKiekis = klausimai.Length;

        startPos = start.position;

        klausimas klaus = prefab.GetComponent<klausimas>();

        // The prefab's end local position is the step between prefabs: with end at (0,0,5), they
        // land 0, 5 and 10 units along z from start.
        Vector3 atstumas = klaus.end.localPosition;

        if (!prefab) return;

        klausti = new klausimas[uzduociuKiekis];

        for (int i = 0; i < uzduociuKiekis; i++) {

            // Each prefab is placed one prefab length further on, the length being the local
            // position of its end.
            Vector3 pos = new Vector3(atstumas.x * i + startPos.x, 
                atstumas.y * i + startPos.y, 
                atstumas.z * i + startPos.z);

            Transform klausimasGO = Instantiate(prefab, pos, start.rotation) as Transform;
            // Parented under start so Reset can find and destroy them.
            klausimasGO.transform.parent = start;
            klausimasGO.name = "uzduotis" + i;
            klausti[i] = klausimasGO.GetComponent<klausimas>();

            // The finish marker goes to the end of the last prefab.
            if (uzduociuKiekis-1 == i)
                pabaiga.position = klausimasGO.GetComponent<klausimas>().end.position;
        }
    }

    private void Sumaisyti() {
        // This does not copy the array: the shuffle below reorders klausimai and every array
        // sharing it.
        klausimaiSumaisyti = klausimai;

        for (int i = 0; i < klausimaiSumaisyti.Length; i++) {

            Uzduotys tempKlausimas = klausimaiSumaisyti[i];

            // Swaps each slot with a random one at or after it, which shuffles the whole array in
            // place.
            int randomIndex = Random.Range(i, klausimaiSumaisyti.Length);
            klausimaiSumaisyti[i] = klausimaiSumaisyti[randomIndex];
            klausimaiSumaisyti[randomIndex] = tempKlausimas;
        }

    }

}
