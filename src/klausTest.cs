/*
 * A test helper that also runs in edit mode. While testas is on, it copies the question at index
 * uzduotis from generatorius.klausimai into klaus whenever the index changes. The answer order is
 * picked at random, as in the generator's Setup.
 */
using UnityEngine;

[ExecuteInEditMode]
public class klausTest : MonoBehaviour {

    public gklausimuGeneratorius generatorius;
    public klausimas klaus;
    public bool testas;
    public int uzduotis;
    /// <summary>
    /// Starts at -1 so the first enabled Update always loads data.
    /// </summary>
    private int lastUzduotis = -1;

    // Use this for initialization
    void Start () {
        if (!generatorius)
            generatorius = gameObject.GetComponent<gklausimuGeneratorius>();
    }
	
	// Update is called once per frame
	void Update () {
        if (!testas) return;

        if (uzduotis != lastUzduotis) {
            UpdateData();
            lastUzduotis = uzduotis;
        }
    }

    void UpdateData() {
        if (!klaus) return;

        // Indices past the end of the list are ignored and klaus keeps its current text.
        if (uzduotis >= generatorius.klausimai.Length) return;

        KlausName.Uzduotys klausimas = generatorius.klausimai[uzduotis];

        klaus.uzduotis = klausimas.uzduotis;

        int atsakymoID = Random.Range(0, 2);

        if (atsakymoID == 1) {
            klaus.atsakymas1 = klausimas.atsakymas1;
            klaus.atsakymas2 = klausimas.atsakymas2;
            klaus.Invert = true;
        }

        else {
            klaus.atsakymas1 = klausimas.atsakymas2;
            klaus.atsakymas2 = klausimas.atsakymas1;
            klaus.Invert = false;
        }
    }
}
