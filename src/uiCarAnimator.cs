/*
 * Animates two UI bars, red then blue, whose heights follow a travelled distance advanced each
 * LateUpdate while animationOn is set. Animate toggles between states: after a finished run it
 * resets the bars; otherwise it stores the segment lengths and speed and starts. Judeti fills red
 * up to redH, then blue up to blueH, slowing down across the blue segment. At the end
 * AnimationFiished marks the run done and re-enables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiCarAnimator : MonoBehaviour {

    public Button knopke;
    public Text knopkesTekstas;
    public string[] tekstas = new string[2];
    public bool tester;
    public Vector3 test;
    public RectTransform redLine;
    public RectTransform blueLine;
    public Animator animacija;
    public GameObject linijos;
    public float speed;
    public float carSpeed;
    // debug
    public float startTime;
    public bool animationOn;
    public bool animated;
    public float redH;
    public float blueH;
    public float redMoved;
    public float blueMoved;
    private float nueitasKelias;


    // Use this for initialization
    public void Start() {
        if (linijos) linijos.SetActive(false);
        MoveLine(0, 0);
        if (!animacija) animacija = gameObject.GetComponent<Animator>();
        if (tester) Animate(test.x, test.y, test.z);


        
    }

    public void OffOnAnim(bool state, string name) {
        animacija.SetBool(name, state);
    }

    public void updateLine(float rMoved, float bMoved) {
        // Works only after a run has finished; before that the bars follow Judeti.
        if (!animated) return;

        SetHeight(redLine, rMoved);
        SetHeight(blueLine, bMoved);

        if (linijos) linijos.SetActive(false);
    }

    public void Animate(float red, float blue, float greitis) {
        // A second press after a finished run resets the bars and button text and hides the lines
        // instead of starting again.
        if (animated) {
            animated = false;
            knopkesTekstas.text = tekstas[0];
            MoveLine(0, 0);
            OffOnAnim(false, "lineOn");
            if (linijos) linijos.SetActive(false);
            return;
        }

        knopkesTekstas.text = tekstas[1];
        // The button stays disabled until AnimationFiished.
        knopke.interactable = false;

        startTime = Time.time;
        animationOn = true;

        redH = red;
        blueH = blue;
        redMoved = 0;
        blueMoved = 0;

        // greitis is scaled by 0.27: 100 gives 27 units of distance per second.
        carSpeed = greitis * .27f;

        speed = carSpeed;

        nueitasKelias = 0;

        OffOnAnim(true, "lineOn");
        OffOnAnim(false, "tekstasOn");
    }

    public void AnimationFiished() {

        OffOnAnim(true, "tekstasOn");

        animationOn = false;
        animated = true;

        knopke.interactable = true;

    }

    void MoveLine(float rMoved, float bMoved) {
        SetHeight(redLine, rMoved);
        SetHeight(blueLine, bMoved);
    }

    public void Judeti() {

        if (!redLine || !blueLine) return;

        bool Isionus = false;

        nueitasKelias += Time.deltaTime * carSpeed;


        // Example with redH 20 and blueH 10: a distance of 25 gives red 20 and blue 5.
        if (nueitasKelias < redH) {
            redMoved = nueitasKelias;
        }

        else if (nueitasKelias < redH + blueH) {

            if (!Isionus) {
                if (linijos) linijos.SetActive(true);
                redMoved = redH;
                Isionus = true;
            }

            blueMoved = nueitasKelias - redH;

            // Speed eases from full to half across the blue segment: speed 27, blueH 10 and
            // blueMoved 5 give Lerp(27, 13.5, 0.5) = 20.25.
            carSpeed = Mathf.Lerp(speed, speed/2, Mathf.InverseLerp(0f, blueH, blueMoved));
        }

        else {
            blueMoved = blueH;
            // AnimationFiished clears animationOn, so LateUpdate stops calling this method.
            AnimationFiished();
        }      

        MoveLine(redMoved, blueMoved);

    }

    // Update is called once per frame
    void LateUpdate() {
        

        if (animationOn) Judeti();

    }

    private void SetSize(RectTransform trans, Vector2 newSize) {
        Vector2 oldSize = trans.rect.size;
        Vector2 deltaSize = newSize - oldSize;
        trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
        trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
    }

    private void SetHeight(RectTransform trans, float newSize) {
        SetSize(trans, new Vector2(trans.rect.size.x, newSize));
    }


}
