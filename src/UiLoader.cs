/*
 * Keeps one UI controller alive across scene loads and drives level loading, menus and info bars
 * from the static state in UiControl. The first instance to wake is kept with DontDestroyOnLoad
 * and stores its loading screen and level label in UiControl. Any later copy, such as the one in a
 * reloaded scene, destroys itself. The static load shows the loading screen, sets loading and
 * calls Application.LoadLevel. Update then polls until Application.loadedLevel equals
 * UiControl.loadLevel[6] and runs LevelLoaded, which hides the screen and refreshes buttons and
 * menus. Prev, Next, HomeButon and BackButon work out a menu and level pair and pass it through
 * UiControl to load.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiLoader : MonoBehaviour
{
    public Text pazymetaPreke;              //----------------------->>> naudojamas tik window debug
    public bool debug = false;              //----------------------->>> naudojamas krepselio info rodymui
    public bool showHideHome = false;
    public bool meniuShow = true;           //----------------------->>> slepia ir rodo meniu
    /// <summary>
    /// Setup copies this into the static time for the first instance only; later scenes' values are
    /// not used by updateTime.
    /// </summary>
    public float laukimoLaikas = 0.5f;      //----------------------->>> neljaujia mygtuku spaudimui prisijunkimo metu

    public GameObject end;                  //----------------------->>> naudojamas kad susiektu meniu su controsu
    public GameObject[] back;
    /// <summary>
    /// Mirrors UiControl.meniuShow; Update calls ShowHideMeniu whenever the two differ, and
    /// ShowHideMeniu brings them back in step.
    /// </summary>
    private bool meniuShowState = false;
    /// <summary>
    /// Mirrors UiControl.textButon in the same way for InfoBarSetup.
    /// </summary>
    private bool infoBar = false;

    public GameObject[] controlButton;      //----------------------->>> head up display'aus mygtukai

    public GameObject[] infoBarText;        //----------------------->>> rodomas textas torso
    public GameObject infoTekstas;
    private bool infoShow = false;          //----------------------->>> rodyti objekto info ar ne

    public GameObject loadScrean;

    public GameObject desktopMeniu;         //----------------------->>> desktop ir mobile turi skirtinga mygtuku schema
    public GameObject mobileMeniu;
    /// <summary>
    /// Static, so the menu prefab chosen by the persistent instance's MeniuType is shared by every
    /// call of ShowHideMeniu.
    /// </summary>
    public static GameObject defMeniu;

    public Text levelInfo;

    /// <summary>
    /// Static fields outlive scene loads, so after the first Awake any new UiLoader finds this true
    /// and destroys itself.
    /// </summary>
    static public bool setup = false;
    static public bool loading = false;

    static float time = 0.0f;
    /// <summary>
    /// Absolute deadline in Time.time seconds; for example, updateTime at Time.time 10 with time
    /// 0.5 gives 10.5.
    /// </summary>
    static public float waitTime = 0.0f;

    //----------------------------------->>> atnaujina backgrownd'a
    void AtnaujintiBack()
    {
        // Everything is hidden first, so the back objects come back only when loadLevel[2] and
        // loadLevel[1] are both nonzero.
        foreach (GameObject b in back)
        {
            b.SetActive(false);
        }
        if (UiControl.loadLevel[2] == 0)
        {
            return;
        }
        if (UiControl.loadLevel[1] == 0)
        {
            return;
        }
        foreach (GameObject b in back)
        {
            b.SetActive(true);
        }
    }

    //-------------------------------------->>> atlikus visus lygio pasikeitimus
    void LevelLoaded()
    {
        if (pazymetaPreke)
        {
            pazymetaPreke.text = UiControl.selected + string.Empty;
        }

        Debug.Log("užkrautas lygis" + Application.loadedLevel);
        waitTime = Time.time + laukimoLaikas;

        if (UiControl.loadScrean)
        {
            UiControl.loadScrean.SetActive(false);
        }

        if (UiControl.levelInfo)
        {
            UiControl.levelInfo.text = UiControl.sceneId;
        }
        // updateTime runs after the assignment above, so waitTime ends up based on the static
        // time.
        updateTime();
        UdateMeniu();
        if (showHideHome)
        {
            AtnaujintiBack();
        }

        // Clearing the flag stops Update from polling LevelLoading, so this method runs once per
        // load, and it lets InfoBarSetup run again.
        loading = false;
    }

    //------------------------------------------>>> uzkraunas lygis
    static public void load(int level)
    {
        // Sets meniuShow from loadLevel as it stands when load is called.
        OffOnMeniu();
        console.print = "teksto nėra";
        // While set, Update calls LevelLoading every frame and holds back InfoBarSetup.
        loading = true;
        if (UiControl.loadScrean)
        {
            UiControl.loadScrean.SetActive(true);
        }
        Application.LoadLevel(level);
        // Cleared for the coming scene; a UiTextBar with a scroll bar sets scrollbar again in its
        // Start.
        UiControl.textButon = false;
        UiControl.scrollbar = false;
    }

    //------------------------------------------>>> apskaiciuoja meniu ir objektu atstuma
    void ApskaiciuotiMeniuAtstuma()
    {
        // Only x and y of the end object's world position are kept; z is dropped.
        float x = end.transform.position.x;
        float y = end.transform.position.y;
        UiControl.atstumas = new Vector2(x, y);
    }

    void Update()
    {
        if (Input.GetKeyDown("tab"))
        {
            UiControl.editOn = !UiControl.editOn;
        }
        // F1 toggles the info text unless UiControl.fin is set.
        if (Input.GetKeyDown(KeyCode.F1) && !UiControl.fin)
        {
            InfoText();
        }
        if (end)
        {
            ApskaiciuotiMeniuAtstuma();
        }
        //----------------------->>> update teksto
        if (loading)
        {
            LevelLoading();
        }
        //----------------> tikrina ar nepasikeite meniu butono preke
        if (meniuShowState != UiControl.meniuShow)
        {
            ShowHideMeniu();
        }

        if (infoBar != UiControl.textButon && !loading)
        {
            InfoBarSetup();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // At menu 0, level 0 Escape quits; Application.Quit has no effect in the editor.
            // Anywhere else Escape acts as the back button.
            if(UiControl.loadLevel[0] == 0 && UiControl.loadLevel[1] == 0)
            {
                Application.Quit();
            }
            else
            {
                BackButon();
            }
        }
    }

    //------------------->>> atnaujina meniu kaip pati ir pradiniai nustatymai
    void UdateMeniu()
    {
        // OffOnMeniu must come before ShowHideMeniu, because ShowHideMeniu reads the meniuShow
        // flag that OffOnMeniu sets.
        UpdateKnopkes();
        InfoBarSetup();
        OffOnMeniu();
        ShowHideMeniu();
    }

    //--------------------->>> strauknes
    void InfoBarSetup()
    {
        // Storing the value first stops the comparison in Update from firing again until textButon
        // changes; null entries are skipped.
        infoBar = UiControl.textButon;
        for (int i = 0; i < infoBarText.Length; i++)
        {
            if (infoBarText[i])
            {
                infoBarText[i].SetActive(UiControl.textButon);
            }
        }
    }

    void OffVoice()
    {
        // UiTextBar loads a new clip only while voiceOn is set, so clearing it here stops any
        // further clip swaps.
        UiControl.voiceOn = false;
        UiControl.voice = null;
    }
    //------------------------->>> atnaujina contoles menu turimas preke
    void UpdateKnopkes()
    {
        // On menu 0, level 0 the first control button is shown, the second is hidden and voice is
        // cleared; in every other case it is the reverse.
        if (UiControl.loadLevel[0] == 0 && UiControl.loadLevel[1] == 0 && controlButton.Length > 1)
        {
            controlButton[0].SetActive(true);
            controlButton[1].SetActive(false);
            OffVoice();
        }
        else
        {
            controlButton[0].SetActive(false);
            controlButton[1].SetActive(true);
        }
    }

    //------------------------------>>> isijungo ijugno meniu
    static public void OffOnMeniu()
    {
        // The menu is shown only for a positive menu index at level 0; for example, (2,0) shows
        // it, while (0,0) and (2,3) hide it.
        if (UiControl.loadLevel[0] > 0 && UiControl.loadLevel[1] == 0)
        {
            UiControl.meniuShow = true;
        }
        else
        {
            UiControl.meniuShow = false;
        }
    }

    //------------------------------>>> isijungo ijungia text laukelius
    public void OffOnInfoBar()
    {
        // With foreceText[0] set, each call flips between off and on using foreceText[2] as the
        // current state, and turning on also sets foreceText[1]. Without it, textOn simply
        // toggles. UiTextBar reacts to the change in its Update.
        if (UiControl.foreceText[0])
        {


            if (UiControl.foreceText[2])
            {
                
                Debug.Log("1 --> Textas ijungtas ir nori isjungti O-->" + " 2:" + UiControl.foreceText[2]);
                UiControl.textOn = false;
                UiControl.foreceText[2] = false;
               

            }
            else
            {
                Debug.Log("2 --> Textas isjungtas ir nori ijungti X-->" + " 2:" + UiControl.foreceText[2]);
                UiControl.foreceText[1] = true;
                UiControl.foreceText[2] = true;
                UiControl.textOn = true;
                
            }

           
        }
        else
        {
            UiControl.textOn = !UiControl.textOn;
        }

    }


    //-------------------------------->>> silepia rodo meniu
    void ShowHideMeniu()
    {
        // Returns before meniuShowState is updated, so with no prefab Update keeps calling this
        // every frame while the flags differ.
        if (!defMeniu)
        {
            return;
        }
        meniuShowState = UiControl.meniuShow;
        if (UiControl.meniuShow)
        {
            // A new copy is made at the origin each time the flag turns on; turning it off creates
            // nothing, and copies are not kept across loads.
            GameObject menb = Instantiate(defMeniu, Vector3.zero, Quaternion.identity) as GameObject;
            menb.SetActive(true);
        }
    }

    //--------------------------------->>> nuslepina objektus
    void Awake()
    {
        // Destroy takes effect at the end of the frame, so the info-text code below still runs for
        // a duplicate.
        if (setup)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.transform.gameObject);
            Setup();
            setup = true;
        }

        //--------------------------->>> kad ijungtu txt objektu info
        if (debug)
        {
            infoShow = true;
        }
        if (infoTekstas)
        {
            infoTekstas.SetActive(infoShow);
        }
    }

    //--------------------------------->>> pradiniai lygio nustatymai
    void Start()
    {
        // MeniuType must run first so that ShowHideMeniu finds defMeniu. Start runs only once for
        // the persistent object; later scenes are refreshed by LevelLoaded.
        MeniuType();
        UdateMeniu();
    }

    //-------------------------------_>>> apibrezia kokio tipo meniu turi buti
    void MeniuType()
    {
        if (UiControl.mobile)
        {
            defMeniu = mobileMeniu;
        }
        else
        {
            defMeniu = desktopMeniu;
        }
    }

    //--------------------------------->>> setup valiables
    void Setup()
    {
        // Puts this instance's screen and label in UiControl so that the static load and later
        // LevelLoaded calls can reach them in any scene.
        time = laukimoLaikas;
        if (levelInfo)
        {
            UiControl.levelInfo = levelInfo;
        }
        if (loadScrean)
        {
            UiControl.loadScrean = loadScrean;
        }
    }

    //---------------------->>> on / off info
    void InfoText()
    {
        Debug.Log("INFO TEXTAS JUNGIAMAS");
        if (!infoTekstas)
        {
            return;
        }
        infoShow = !infoShow;
        infoTekstas.SetActive(infoShow);
    }

    //--------------------------->>> atnaujina meniu
    void LevelLoading()
    {
        // loadLevel[6] is the scene index the load is waiting for; until it matches, the menus are
        // not refreshed.
        if (Application.loadedLevel == UiControl.loadLevel[6])
        {
            LevelLoaded();
        }
    }

    //------------------>>> krepselio redaktorius   
    public void KrepselioEditorius()
    {
        InfoText();
        // Toggles the info text, then loads whatever UiControl.LoadLevel returns for menu 0, level
        // 2.
        load(UiControl.LoadLevel(0, 2));
    }

    //------------------------> atnaujina prekes spalva
    public void AtnaujintiPreke()
    {
        if (pazymetaPreke)
        {
            // int.Parse throws if the label is not an integer.
            UiControl.selected = int.Parse(pazymetaPreke.text);
        }
        // Reloads the current scene without load(), so loading stays false and LevelLoaded does
        // not run for this reload.
        Application.LoadLevel(Application.loadedLevel);
    }

    //-------------------------------------->>> naujina timera
    static public void updateTime()
    {
        waitTime = Time.time + time;
    }

    // --- vaikšcioja per lygius ir menius
    // --------ankstesniam lygiui
    public void Prev()
    {
        UiControl.selected = 0;
        UiControl.meniuOn = false;
        selectorObjeect.offOn = false;
        int nr = UiControl.loadLevel[0];
        int lvlNr = UiControl.loadLevel[1];

        //--------->>> jeigu meniu 1 ir lygio 0 nukislepti nesinori
        if (nr == 1 && lvlNr == 0)
        {
            nr = 0;
            lvlNr = 0;
        }
        else
        {
            lvlNr -= 1;
        }

        // --------->>> apatinis limitas
        if (lvlNr < 0)
        {
            nr -= 1;
            if (nr < 0)
            {
                nr = UiControl.levelList.Length - 1;
            }
            lvlNr = UiControl.levelList[nr].lygis.Length - 1;
        }
        loadLevel(lvlNr, nr);
    }

    // --------kitam lygiui
    public void Next()
    {
        UiControl.selected = 0;
        UiControl.meniuOn = false;
        selectorObjeect.offOn = false;
        int nr = UiControl.loadLevel[0];
        int lvlNr = UiControl.loadLevel[1];
        // From menu 0 the next step is menu 1, level 0.
        if (nr == 0)
        {
            nr = 1;
            lvlNr = 0;
        }
        else
        {
            lvlNr += 1;
        }
        int leng = UiControl.levelList[nr].lygis.Length;

        // jeigu levelu kiekis yra maziau uz lvel numeri pradeda zymeti nuo 0
        if (lvlNr > leng - 1)
        {
            lvlNr = 0;
            nr += 1;
            nr = nr % UiControl.levelList.Length;
        }
        loadLevel(lvlNr, nr);
    }

    //------->>> home_mygtukas zaidimo aplinkoj
    public void HomeButon()
    {
        updateTime();
        // While the menu overlay is open at level 0, the press only closes it; otherwise it goes
        // to menu 0, level 0.
        if(UiControl.meniuOn && UiControl.loadLevel[1] == 0)
        {
            UiControl.meniuOn = false;
            selectorObjeect.offOn = false;
        }
        else
        {
            loadLevel(0, 0);
        }
    }

    //-------------->>> back butonas zaidimo aplinkoj
    public void BackButon()
    {
        updateTime();
        // Same overlay rule as HomeButon; otherwise it loads the scene UiControl.BackLevel
        // returns.
        if (UiControl.meniuOn && UiControl.loadLevel[1] == 0)
        {
            UiControl.meniuOn = false;
            selectorObjeect.offOn = false;
        }
        else
        {
            load(UiControl.BackLevel());
        }
    }

    //-------------------------------------->>>> nustato kokis meniu/lygis turi buti uzkrautas
    static public void loadLevel(int level, int meniu)
    {
        // The arguments are passed in reverse order: UiControl.LoadLevel gets the menu first, then
        // the level.
        load(UiControl.LoadLevel(meniu, level));
    }

}
