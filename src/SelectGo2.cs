using UnityEngine;

/// <summary>
/// OnMouseEnter and OnMouseExit need a collider on this object to fire.
/// </summary>
[RequireComponent(typeof(MeshCollider))]
[RequireComponent(typeof(BoxCollider))]
public class SelectGo2 : MonoBehaviour
{
    public Vector2 loadScene;

    public bool animateOnStart = false;// kai pasidaro ryskus
    public int animationTimes = 2;
    public bool select = true;// ar tikrinti, ar reikia pasidaryti ryskiu
    private float selectIntesive = 0; // ryskumas

    // Color Parameter
    public float changeColorSpeed = 1; // greitis, su kurio pakeis spalva
    /// <summary>
    /// Material slot indices to tint; defColor[i] keeps the original colour of slot
    /// colorNumbers[i].
    /// </summary>
    public int[] colorNumbers = new int[1];
    private Color[] defColor;
    public Color selectColor = new Color(0.996f, 0.86f, 0.363f, 0);

    private float startTime;
    private bool selected;
    // Use this for initialization

    void Start()
    {
        defColor = new Color[colorNumbers.Length];
        // Taken whether or not select is on, since ChangeColor paints from them every frame.
        for (int i = 0; i < colorNumbers.Length; i++)
        {
            defColor[i] = renderer.materials[colorNumbers[i]].color;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Taken on the first Update, and animationTimes is counted from that moment.
        if (startTime == 0)
        {
            startTime = Time.time;
        }

        if (select && (!animateOnStart) && selected && selectIntesive < 1)
        {
            // The factor 4 makes a full fade take 0.25 s at changeColorSpeed 1; an overshoot past
            // 0..1 is harmless because Color.Lerp clamps t.
            selectIntesive = selectIntesive + Time.deltaTime * changeColorSpeed * 4;
        }
        if (select && (!animateOnStart) && (!selected) && selectIntesive > 0)
        {
            selectIntesive = selectIntesive - Time.deltaTime * changeColorSpeed * 4;
        }

        if (animateOnStart)
        {
            Animate();
        }

        ChangeColor();

        // A click counts only while the pointer is over this object.
        if (inputC.click && selected)
        {
            Cliked();
        }
    }

    private void ChangeColor()
    {
        for (int i = 0; i < colorNumbers.Length; i++)
        {
            renderer.materials[colorNumbers[i]].color = Color.Lerp(defColor[i], selectColor, selectIntesive);
        }
    }

    private void Animate()
    {
        // At speed 1 this rises 0→1 in 0.5 s and falls back in 0.5 s, so animationTimes 2 gives
        // two pulses.
        selectIntesive = Mathf.PingPong(Time.time * changeColorSpeed * 2f, 1.0f);

        if (Time.time > animationTimes + startTime)
        {
            animateOnStart = false;
        }
    }

    private void Cliked()
    {
        // x is the menu and y is the level; fractions are truncated.
        int meniu = (int)loadScene.x;
        int level = (int)loadScene.y;
        UiLoader.loadLevel(level, meniu);
    }



    private void OnMouseEnter()
    {
        // Entering while inputC.peleJuda is set leaves the object unselected until the pointer
        // enters again.
        if (!selected && !inputC.peleJuda)
        {
            selected = true;
        }
    }

    private void OnMouseExit()
    {
        if (selected)
        {
            selected = false;
        }
    }
}
