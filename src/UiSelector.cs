/*
 * Highlights the object under the mouse and acts on clicks on it. Each frame SearchMesh raycasts
 * from the main camera and looks the hit up in objektai, setting none and selected. ChaneColor
 * then recolours one material slot per object, chosen by colorId: it restores the saved colour of
 * the previous object and paints the new one with selectedColor. A click either plays a door
 * animation or loads a level through the loadLevel table, or shows text through infoBar and
 * UiControl.textOn. Start fills the parallel arrays, from UiBodyElements children when bodyObjects
 * is empty, and then saves the default colours.
 */
using UnityEngine;

public class UiSelector : MonoBehaviour
{
    public Color selectedColor = Color.white;
    public GameObject[] kapotas;
    public GameObject[] bagazine;
    /// <summary>
    /// Index into objektai of the hovered object; lastSlected is the one currently painted and
    /// clikedSlected the last clicked, and -1 means none.
    /// </summary>
    public int selected = -1;
    public int lastSlected = -1;
    public int clikedSlected = -1;
    public Animator animacija;
    public string[] animationNames;
    /// <summary>
    /// One entry per object index: x is a menu and y a level, or, when x is negative, y is an
    /// animation index.
    /// </summary>
    public Vector2[] loadLevel;
    public bool pazymetaPreke;
    public GameObject[] grupes;
    public UiTextBarInfo infoBar;
    public GameObject bodyList;
    public UiBodyElements[] bodyObjects;
    UnityEngine.UI.Text[] tekstai;

    /// <summary>
    /// Per-object value sent to the animator's "veiksmas" integer and to infoBar.UpdateTextOnly.
    /// </summary>
    public int[] loadText;
    public GameObject[] objektai;
    private int[] colorId;
    private Color[] defcolor;
    /// <summary>
    /// none is true while the cursor is off every listed object; noneSelected records that colours
    /// were already reset, so the reset runs once.
    /// </summary>
    private bool none = true;
    private bool noneSelected = true;
    public bool test = false;

    //--------------------->>> control objektai
    public int pazymetas = 0;
    /// <summary>
    /// Parallel to bodyObjects; entries stay null or false for elements without an offOn object.
    /// </summary>
    private GameObject[] offOn;
    private LineRenderer[] linija;
    private bool[] textOff;

    //---------------->>> jeigu nera druppinamo saraso turi uzloadinti nauja objektu sarasa is body objektu
    void InstalPreke()
    {
        if (!test)
        {
            // With test set, the inspector's pazymetas is kept instead of the global selection.
            pazymetas = UiControl.selected;
        }
        infoBar.selected = pazymetas;

        // Groups are left as they are when pazymetas is out of range.
        if (grupes.Length > 0 && pazymetas < grupes.Length)
        {
            // isjungiam visus ki siciui
            foreach (GameObject g in grupes)
            {
                if (g)
                {
                    g.SetActive(false);
                }
            }
        }
        // ijungiam tik pazymeta
        if (pazymetas < grupes.Length && grupes[pazymetas])
        {
            grupes[pazymetas].SetActive(true);
        }
    }

    //------------------>>> atnaujina objektu sarasa
    void UpdateBodyObjects()
    {
        // All arrays are rebuilt at bodyObjects' size. loadText is replaced by a zero array only
        // on a size mismatch, and an element's nr above -1 overrides its entry.
        objektai = new GameObject[bodyObjects.Length];
        colorId = new int[objektai.Length];
        tekstai = new UnityEngine.UI.Text[bodyObjects.Length];
        offOn = new GameObject[bodyObjects.Length];
        linija = new LineRenderer[bodyObjects.Length];
        textOff = new bool[bodyObjects.Length];
        if(bodyObjects.Length != loadText.Length)
        {
            loadText = new int[bodyObjects.Length];
        }
        for (int i = 0; i < bodyObjects.Length; i++)
        {
            colorId[i] = bodyObjects[i].colorId;
            objektai[i] = bodyObjects[i].selectObject;
            tekstai[i] = bodyObjects[i].tekstas;
            if (bodyObjects[i].offOn)
            {
                offOn[i] = bodyObjects[i].offOn;
                linija[i] = bodyObjects[i].linija;
                textOff[i] = bodyObjects[i].textOff;
            }
            if (bodyObjects[i].nr > -1)
            {
                loadText[i] = bodyObjects[i].nr;
            }
        }
    }

    //-------------------->>> ieskom sarasa turincio UiBodyElements komponentta objekte
    void GetList(GameObject objektas)
    {
        if (objektas)
        {
            // Includes the object itself and, by default, only active children.
            bodyObjects = objektas.GetComponentsInChildren<UiBodyElements>();
        }
    }

    void Start()
    {
        Kapotas(false);
        Bagazine(false);
        // Sized for the inspector's objektai so that SaveColor works even without body elements;
        // each slot is then material 0.
        colorId = new int[objektai.Length];
        if (pazymetaPreke)
        {
            InstalPreke();
        }

        if (bodyObjects.Length == 0)
        {
            if (bodyList)
            {
                GetList(bodyList);
            }
            // Runs after the bodyList lookup, so the chosen group's list replaces it when both
            // apply.
            if (grupes.Length > 0 && pazymetas < grupes.Length)
            {
                GetList(grupes[pazymetas]);
            }
        }

        if (bodyObjects.Length > 0)
        {
            UpdateBodyObjects();
        }
        SaveColor();

    }

    void Update()
    {
        SearchMesh();
        ChaneColor();
        // Clicks count only while the cursor is over a listed object.
        if (inputC.click && !none)
        {
            Cliked();
        }
    }
    void AnimateDoors(int animacijosNr)
    {
        if (!animacija)
        {
            return;
        }
        // Out-of-range indices are ignored. The animator bool is flipped, and indices 0 and 5 also
        // set the kapotas or bagazine objects to the new state.
        if (animacijosNr > animationNames.Length - 1)
        {
            return;
        }

        string animacijosPavadinimas = animationNames[animacijosNr];
        bool animState = animacija.GetBool(animacijosPavadinimas);
        if (animacijosNr == 0)
        {
            Kapotas(!animState);
        }
        if (animacijosNr == 5)
        {
            Bagazine(!animState);
        }
        animacija.SetBool(animacijosPavadinimas, !animState);
    }
    // ijungia desktopeui objektus kurie sanaujo vynyla
    void Kapotas(bool state)
    {
        // On web player, editor and console builds these objects are never toggled.
        if (Application.isWebPlayer || Application.isEditor || Application.isConsolePlatform)
        {
            return;
        }
        if (kapotas.Length == 0)
        {
            return;
        }

        foreach (GameObject g in kapotas)
        {
            g.SetActive(state);
        }
    }

    // analogsikas kaip ir pati snaujo gali buti bagazine || bagazinde
    void Bagazine(bool state)
    {
        if (Application.isWebPlayer || Application.isEditor || Application.isConsolePlatform)
        {
            return;
        }
        if (bagazine.Length == 0)
        {
            return;
        }
        foreach (GameObject g in bagazine)
        {
            g.SetActive(state);
        }
    }

    // ka daryti jeigu pasipaude objektai
    void Cliked()
    {
        Debug.Log("---->paspausta");
        // The loadLevel table is checked first, so objects whose index falls within it never reach
        // the text handling; for example, with two entries, objects 0 and 1 navigate and 2 and up
        // show text.
        if (selected < loadLevel.Length)
        {
            int meniu = (int)loadLevel[selected].x;
            int nr = (int)loadLevel[selected].y;
            if (meniu < 0)
            {
                AnimateDoors(nr);
            }
            else
            {
                UiLoader.loadLevel(nr, meniu);
            }
            return;
        }

        if (!this.infoBar)
        {
            return;
        }
        if(selected > loadText.Length - 1)
        {
            return;
        }
        // A second click on the same object toggles text visibility, unless its element has
        // textOff.
        if (selected == clikedSlected)
        {
            if (bodyObjects.Length > 0)
            {
                if (!textOff[selected])
                {
                    UiControl.textOn = !UiControl.textOn;
                }
            }
            else
            {
                UiControl.textOn = !UiControl.textOn;
            }
        }
        else
        {
            // A first click plays the object's animator action, shows its offOn object and line,
            // and turns text on with that object's text.
            clikedSlected = selected;
            if (animacija)
            {
                animacija.SetInteger("veiksmas", loadText[selected]);
            }
            if (bodyObjects.Length > 0)
            {
                if (offOn[clikedSlected])
                {
                    offOn[clikedSlected].SetActive(true);
                    linija[clikedSlected].enabled = true;
                }
                if (!textOff[selected])
                {
                    UiControl.textOn = true;
                    infoBar.UpdateTextOnly(loadText[selected]);
                }
            }
            else
            {
                UiControl.textOn = true;
                infoBar.UpdateTextOnly(loadText[selected]);
            }
        }

    }

    // isssaugo pradinaivertinima
    void SaveColor()
    {
        // Accessing renderer.materials gives this renderer its own material instances, so
        // recolouring changes only this object.
        defcolor = new Color[objektai.Length];
        for (int i = 0; i < objektai.Length; i++)
        {
            int c = colorId[i];
            defcolor[i] = objektai[i].renderer.materials[c].color;
        }
    }

    // graztina all objektus i normalia spalva
    void DefColor()
    {
        for (int i = 0; i < objektai.Length; i++)
        {
            int c = colorId[i];
            objektai[i].renderer.materials[c].color = defcolor[i];
        }
    }

    // broninot konkretu objekta
    private void DefColObject(int nr)
    {
        // Both helpers test lastSlected rather than nr. ChaneColor calls DefColObject with
        // lastSlected, so a previous value of -1 skips the restore.
        if (lastSlected == -1)
        {
            return;
        }

        int c = colorId[nr];
        objektai[nr].renderer.materials[c].color = defcolor[nr];

    }

    // darom i pazymeto spalva
    private void SelectColObject(int nr)
    {
        if (lastSlected == -1)
        {
            return;
        }
        int c = colorId[nr];
        objektai[nr].renderer.materials[c].color = selectedColor;
    }

    // logika
    void ChaneColor()
    {
        // Example: the cursor leaves object 3, so selected and lastSlected become -1, every colour
        // is restored and later frames return early. Entering object 2 then paints only object 2.
        if (none)
        {
            if (none == noneSelected)
            {
                return;
            }
            selected = -1;
            lastSlected = selected;
            DefColor();
            noneSelected = true;
            return;
        }
        noneSelected = false;
        if (selected == lastSlected)
        {
            return;
        }
        DefColObject(lastSlected);
        lastSlected = selected;

        SelectColObject(lastSlected);
    }

    // atpazista ar be tu objektu pelyta kurioj 
    void SearchMesh()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // Only the nearest hit counts, so an unlisted collider in front leaves none true.
        if (Physics.Raycast(ray, out hit))
        {
            if (SerchIOnList(hit.transform.gameObject))
            {
                none = false;
            }
            else
            {
                none = true;
            }

        }
        else
        {
            none = true;
        }
    }

    // ieskom objekto toje pacioje vietoje
    bool SerchIOnList(GameObject objektas)
    {
        // If an object is listed twice, the last index wins; on no match selected keeps its old
        // value.
        bool yra = false;
        for (int i = 0; i < objektai.Length; i++)
        {
            if (objektai[i] == objektas)
            {
                yra = true;
                selected = i;
            }
        }
        return yra;

    }
}
