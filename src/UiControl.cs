/*
 * Holds app-wide state in static fields, seeded once from the first instance's inspector values by
 * Setup during Awake. LoadLevel and BackLevel keep a short menu and level history in loadLevel and
 * return the scene index to load, looked up through levelList. Setup must have run before
 * LoadLevel, BackLevel or UpdateSelected, since they read levelList and offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiControl : MonoBehaviour
{
    public bool redaguoti;
    public bool galutinisVariantas;
    public static bool fin;

    public static bool scrollbar;
    public static bool edit;
    public static bool editOn;
    public static bool textButon;
    public static bool textOn;
    public static bool voiceOn;

    public static bool mapNameUpdate;

    public static bool noVoice = false;

    public static AudioClip voice;
    public static bool voicePush;
    public static bool voiceMute;

    public bool testMobile;

    public bool produktoInfo;

    public static Vector2 atstumas = new Vector2(170, 50);
    public static bool[] foreceText = new bool[3];

    public static string infoText = string.Empty;
    public static string infoTextPavadinimas = string.Empty;
    public static string mapName = string.Empty;
    public static int TxtUpdateNr = 0;

    public string id;

    public int[] offSet;

    public Scenos[] scenos;
    public static Scenos[] levelList;

    public int[] startScena = new int[2];
    /// <summary>
    /// Slots: [0],[1] current menu and level, [2],[3] the previous pair, [4],[5] the one before,
    /// [6] scene index to load, [7] scene loaded when LoadLevel was called, [8] the one before
    /// that.
    /// </summary>
    public static int[] loadLevel = new int[9];

    public static int selected;
    public static int itemSelected;
    public static int meniu;
    public static int meniu2;
    public static int[] offset;

    public static GameObject loadScrean;
    public static string sceneId;

    public static Text levelInfo;

    // pasilapildymas
    public static bool setup = false;

    /// <summary>
    /// Shows objektas only when checkMobile found a mobile platform; before Setup, mobile is still
    /// false.
    /// </summary>
    public static void setMobile(GameObject objektas)
    {
        objektas.SetActive(mobile);
    }
    public static void setDesktop(GameObject objektas)
    {
        objektas.SetActive(!mobile);
    }

    /// <summary>
    /// Splits at spaces into pages of about raidziuSkaicius characters; a word containing '#'
    /// starts a new page. With "aa bb cc" and a limit of 4, the result is ["aa", "bb", "cc"].
    /// </summary>
    public static string[] splitText(string tekstas, int raidziuSkaicius)
    {
        // Splitting on single spaces keeps empty words from repeated spaces; each still adds one
        // counted separator.
        string[] splited = tekstas.Split(" "[0]);

        string fullTextSplited = string.Empty;
        string tempFullThisString = string.Empty;
        int raides = 0;
        int pozicija = 0;

        foreach (string newS in splited)
        {
            string result = string.Empty;
            //check if s contain #, if so, start another text
            if (newS.Contains("#"))
            {
                fullTextSplited = fullTextSplited + tempFullThisString;
                tempFullThisString = newS;
                // The word's own '#' becomes the page break in the final Split, and only the
                // characters after its last '#' count; e.g. "#ab" gives 3 - 0 - 1 = 2.
                raides = newS.Length - newS.LastIndexOf('#') - 1;
            }
            else
            {
                raides += newS.Length;
                // pozicija counts words over the whole text, so only the very first word is joined
                // without a leading space.
                if (pozicija == 0)
                {
                    result = tempFullThisString + string.Empty + newS;
                }
                else
                {
                    result = tempFullThisString + " " + newS;
                    if (newS.StartsWith("\n"))
                    {
                        raides += 25;
                    }
                    else
                    {
                        raides++;
                    }
                }
                pozicija++;

                // A word longer than the limit still becomes a page of its own; words are never
                // cut.
                if (raides > raidziuSkaicius)
                {
                    fullTextSplited = fullTextSplited + tempFullThisString + "#";
                    // The overflowing word opens the next page and its length counts there.
                    tempFullThisString = newS;
                    raides = newS.Length;
                }
                else
                {
                    tempFullThisString = result;
                }
            }
        }
        fullTextSplited += tempFullThisString;


        // Trailing '#' are trimmed only when the joined text is over 20 characters; shorter text
        // keeps them, and Split then returns an empty last page.
        if (fullTextSplited.Length > 20)
        {
            while ((string.Empty + fullTextSplited[fullTextSplited.Length - 1]) == "#")
            {
                fullTextSplited = fullTextSplited.Substring(0, fullTextSplited.Length - 1);
            }
        }

        return fullTextSplited.Split("#"[0]);
    }


    /// <summary>
    /// iPhone and Android players count as mobile; testMobile forces it on any other platform.
    /// </summary>
    private void checkMobile()
    {
        mobile = false;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        { mobile = true; }
        else if (Application.platform == RuntimePlatform.Android)
        { mobile = true; }
        else if (testMobile)
        {
            mobile = true;
        }
    }

    // setup
    public static bool mobile;

    public static int levelLoad;
    public static int oldLevelLoad;

    public static bool meniuOn;
    public static bool meniuShow;

    /// <summary>
    /// Shifts the history back one pair and records the current scene; e.g. starting at (0,0),
    /// LoadLevel(1,2) leaves slots [0] to [3] as 1,2,0,0. Indices outside levelList throw.
    /// </summary>
    public static int LoadLevel(int meniuNr, int levelNr)
    {
        loadLevel[4] = loadLevel[2];
        loadLevel[5] = loadLevel[3];
        loadLevel[2] = loadLevel[0];
        loadLevel[3] = loadLevel[1];
        loadLevel[0] = meniuNr;
        loadLevel[1] = levelNr;

        loadLevel[8] = loadLevel[7];
        loadLevel[7] = Application.loadedLevel;
        loadLevel[6] = levelList[meniuNr].lygis[levelNr];

        sceneId = meniuNr + "." + levelNr + "-A" + levelList[meniuNr].lygis[levelNr];

        Debug.Log("LevelOaded, atnaujinta [3] = " + loadLevel[3]);
        return loadLevel[6];
    }

    /// <summary>
    /// At level 0 it reloads menu 0 level 0; if the previous level was 0 it reloads the previous
    /// pair through LoadLevel; otherwise it pops one pair and returns the scene saved in [7].
    /// </summary>
    public static int BackLevel()
    {
        int atgaliLevel = loadLevel[7];
        int oldLoadMenu = loadLevel[2];
        int oldLoadLevel = loadLevel[3];

        if (loadLevel[1] == 0)
        { Debug.Log("nori atgal, v1--> [3] = " + loadLevel[3]);
            atgaliLevel = LoadLevel(0, 0);
            Debug.Log("po [3] = " + loadLevel[3]);   
        }
        else if (loadLevel[3] == 0)
        { Debug.Log("nori atgal, v2-->" + atgaliLevel+ " [3] = " + loadLevel[3]);
            atgaliLevel = LoadLevel(oldLoadMenu, oldLoadLevel);
            Debug.Log("po [3] = " + loadLevel[3]);
        }
        else
        { Debug.Log("nori atgal, v3-->" + atgaliLevel + " [3] = " + loadLevel[3]);
            // E.g. after (0,0), (1,2), (1,3), slots [0] to [5] go from 1,3,1,2,0,0 to 1,2,0,0,0,0.
            loadLevel[0] = loadLevel[2]; //atgalinis
            loadLevel[1] = loadLevel[3];//atgalinis

            loadLevel[2] = loadLevel[4];
            loadLevel[3] = loadLevel[5];

            loadLevel[5] = 0;
            loadLevel[7] = loadLevel[8];
            // [8] is refilled from level 0 of menu [4], as the history holds nothing older.
            loadLevel[8] = levelList[loadLevel[4]].lygis[0];
            loadLevel[6] = atgaliLevel;
            Debug.Log("po [3] = " + loadLevel[3]);
        }
        sceneId = loadLevel[0] + "." + loadLevel[1] + "-A" + levelList[loadLevel[0]].lygis[loadLevel[1]];
        return loadLevel[6];
    }

    void Update()
    {
        id = sceneId;
    }
    void Awake()
    {
        // Runs on every instance, unlike Setup, so the last UiControl to wake decides fin.
        fin = galutinisVariantas;
        // setup is static, so only the first UiControl to wake seeds the shared state; later
        // instances' startScena, scenos and offSet are ignored.
        if (!setup)
        {
            Setup();
        }
    }

    void Start()
    {
    }

    void Setup()
    {
        setup = true;
        // When fin is set, editOn and edit are left untouched.
        if (!fin)
        {
            editOn = true;
            edit = redaguoti;
        }
        loadLevel[0] = startScena[0];
        loadLevel[1] = startScena[1];
        // Array references are shared, so changes through levelList or offset edit this
        // component's inspector arrays.
        levelList = scenos;
        offset = offSet;

        checkMobile();
    }

    /// <summary>
    /// itemSelected is the selection shifted by the current menu's offset; e.g. offset {0, 5} in
    /// menu 1 maps 2 to 7.
    /// </summary>
    public static void UpdateSelected(int pazymetas)
    {
        selected = pazymetas;
        itemSelected = pazymetas + offset[loadLevel[0]];
    }

}
