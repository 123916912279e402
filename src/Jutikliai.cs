/*
 * Runs a timed obstacle course on the player object, driven by trigger colliders named "start",
 * "teisingas", "neteisingas" and "end" and by a collision with "gindys". ZaidimoPradzia starts the
 * clock, and while zaidimas is true Update calls Timer, which counts timeLeft down and writes
 * gameTime for the label. Each ending (Pabaiga, LaikasBaigesi, Nukrito) first clears zaidimas, so
 * only the first one to fire takes effect. When points are above zero, the ending shows the score
 * from Taskai and keeps the best score in PlayerPrefs under "taskai". Isnaujo hides the end panel
 * and resets the course for another run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Jutikliai : MonoBehaviour {

    public Text title;
    public Text tekstas;
    public Text klaida;
    public Text taskai;
    public Text endTaskai;
    public Text rezultatas;
    public GameObject pabaiga;
    public GameObject informacija;
    public GameObject jostick;
    public GameObject laikas;
    public string pavadinimas;
    public bool zaidimas;
    public float maxTime = 30f;
    public string gameTime;
    public float bonusTime = 15f;
    public gklausimuGeneratorius klausimai;
    public int points;
    /// <summary>
    /// Time budget for the run: it starts at maxTime and grows by bonusTime on each correct answer.
    /// </summary>
    private float timeLeft;
    private float max;
    private float startTime;
    /// <summary>
    /// Seconds left, as last computed by Timer; Taskai uses it as the time part of the score.
    /// </summary>
    private float myTime;
    private ObjectResetter reset;
    /// <summary>
    /// Set only for the length of Nukrito's call to AtnaujintiTexta, so a fall scores points alone.
    /// </summary>
    private bool suklydote;

    // Use this for initialization
    void Start() {
        reset = gameObject.GetComponent<ObjectResetter>();
        gameTime = FloatToTime(maxTime, "#0:00.0");
        timeLeft = maxTime;
        pabaiga.SetActive(true);
        informacija.SetActive(true);
        laikas.SetActive(true);
        OffOn(false);
    }

    private void Reset() {
        // Isnaujo sets zaidimas to true just before calling here, so this guard passes; the method
        // then clears it again, and the game waits for the "start" trigger.
        if (!zaidimas) return;

        zaidimas = false;
        gameTime = FloatToTime(maxTime, "#0:00.0");

        reset.DelayedReset(1f);
        if (klausimai) klausimai.Reset();

        timeLeft = maxTime;
        points = 0;
    }

    /// <summary>
    /// true shows the end panel and hides the joystick; false shows the info panel and the
    /// joystick. Both reset the timer animator to state 0.
    /// </summary>
    private void OffOn(bool offOn) {

        if (offOn) {
            pabaiga.GetComponent<Animator>().SetInteger("veiksmas", 1);
            informacija.GetComponent<Animator>().SetInteger("veiksmas", 0);
        }
        else {
            pabaiga.GetComponent<Animator>().SetInteger("veiksmas", 0);
            informacija.GetComponent<Animator>().SetInteger("veiksmas", 1);
        }

        laikas.GetComponent<Animator>().SetInteger("veiksmas", 0);
        jostick.SetActive(!offOn);    
    }

    private float Taskai(float laikas, int ats) {
        // Score is remaining seconds plus points, rounded: 12.6 s left and 30 points gives
        // Mathf.Round(42.6) = 43.
        float result = Mathf.Round(laikas + ats);

        // A fall drops the time bonus, and zero points always gives zero, whichever case came
        // first.
        if (suklydote) result = ats;
        if (ats == 0) result = 0;

        // Only a higher result replaces the stored record; on the first run the result becomes the
        // record outright.
        if (PlayerPrefs.HasKey("taskai")) {

            max = PlayerPrefs.GetFloat("taskai");
            if (result > max) {
                max = result;
                PlayerPrefs.SetFloat("taskai", max);
            }

        }
        else {
            max = result;
            PlayerPrefs.SetFloat("taskai", max);
        }

        return result;
    }

    // Update is called once per frame
    void Update() {
        if (zaidimas) Timer();

        if (tekstas) tekstas.text = gameTime;
        if (taskai) taskai.text = "Taškai: " + points;


    }

    private void Pabaiga() {
        if (!zaidimas) return;

        zaidimas = false;
        AtnaujintiTexta("Finišas!");
        OffOn(true);
    }


    private void LaikasBaigesi() {
        if (!zaidimas) return;

        zaidimas = false;

        // With no points, no score is stored: only the timer animator switches to state 1 and the
        // error text is shown.
        if (points > 0) {
            AtnaujintiTexta("Laikas baigėsi");
            OffOn(true);
        }
        else {

            laikas.GetComponent<Animator>().SetInteger("veiksmas", 1);
            klaida.text = "Laikas baigėsi";
        }
    }

    private void Nukrito() {
        if (!zaidimas) return;

        zaidimas = false;

        if (points > 0) {
            // Must be set before AtnaujintiTexta, which calls Taskai where the flag is read.
            suklydote = true;
            AtnaujintiTexta("Suklydote");
            OffOn(true);
        }
        else {
            laikas.GetComponent<Animator>().SetInteger("veiksmas", 1);
            klaida.text = "Suklydote";
        }

        // Cleared straight away so the next run's scoring counts time again.
        suklydote = false;
    }

    private void AtnaujintiTexta(string name) {
        if (title) title.text = name;

        // Taskai also refreshes max, so the record line below it shows the updated best.
        endTaskai.text = "Jūsų taškai: " + Taskai(myTime, points);
        rezultatas.text = "Žaidimo rekordas: " + max;

    }

    public void Isnaujo() {
        OffOn(false);
        zaidimas = true;
        Reset();
    }

    private void OnTriggerEnter(Collider other) {
        pavadinimas = other.name;

        if (pavadinimas == "start") {
            ZaidimoPradzia();
        }

        if (pavadinimas == "teisingas") {
            // Each correct gate adds 10 points and bonusTime seconds. The gate object is destroyed
            // so it can't trigger twice.
            points += 10;
            timeLeft += bonusTime;
            Destroy(other.gameObject);
        }

        if (pavadinimas == "neteisingas") {
            Destroy(other.gameObject);
        }

        if (pavadinimas == "end") {
            Pabaiga();
        }

    }

    private void OnCollisionEnter(Collision collision) {

        pavadinimas = collision.gameObject.name;

        if (pavadinimas == "gindys") {
            Nukrito();
        }

    }

    void ZaidimoPradzia() {
        zaidimas = true;
        startTime = Time.time;
    }


    void Timer() {

        // Elapsed time is measured from startTime against the growing timeLeft: with 30 s plus one
        // 15 s bonus, 10 s in, this gives 35.
        myTime = timeLeft - (Time.time - startTime);

        // Under 20 seconds the info panel's animator switches to state 2, otherwise to state 1.
        if (myTime < 20) {
            informacija.GetComponent<Animator>().SetInteger("veiksmas", 2);
        }
        else {
            informacija.GetComponent<Animator>().SetInteger("veiksmas", 1);
        }

        // Clamped so the label shows 0; LaikasBaigesi clears zaidimas, so Timer stops from the
        // next frame.
        if (myTime < 0) {
            myTime = 0;
            LaikasBaigesi();
        }

        gameTime = FloatToTime(myTime, "#0:00.0");
    }

    /// <summary>
    /// Formats seconds by a named pattern; unknown patterns return "error". Patterns without
    /// minutes wrap seconds at 60. Example "#0:00.0" with 75.25 gives Floor(75.25/60)=1, 75 % 60 =
    /// 15 and Floor(752.5 % 10) = 2, which makes "1:15.2".
    /// </summary>
    public string FloatToTime(float toConvert, string format) {
        switch (format) {
            case "00.0":
                return string.Format("{0:00}:{1:0}", Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 10) % 10));
            case "#0.0":
                return string.Format("{0:#0}:{1:0}", Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 10) % 10));

            case "00.00":
                return string.Format("{0:00}:{1:00}", Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 100) % 100));
            case "00.000":
                return string.Format("{0:00}:{1:000}", Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 1000) % 1000));

            case "#00.000":
                return string.Format("{0:#00}:{1:000}", Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 1000) % 1000));

            case "#0:00":
                return string.Format("{0:#0}:{1:00}", Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60);
            case "#00:00":
                return string.Format("{0:#00}:{1:00}", Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60);

            case "0:00.0":
                return string.Format("{0:0}:{1:00}.{2:0}", Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 10) % 10));
            case "#0:00.0":
                return string.Format("{0:#0}:{1:00}.{2:0}", Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 10) % 10));

            case "0:00.00":
                return string.Format("{0:0}:{1:00}.{2:00}", Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 100) % 100));
            case "#0:00.00":
                return string.Format("{0:#0}:{1:00}.{2:00}", Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 100) % 100));

            case "0:00.000":
                return string.Format("{0:0}:{1:00}.{2:000}", Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 1000) % 1000));

            case "#0:00.000":
                return string.Format("{0:#0}:{1:00}.{2:000}", Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 1000) % 1000));
            default:
                return "error";
        }
    }
}
