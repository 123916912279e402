/*
 * Shows info text either as pages or in a scroll view, and plays the voice clip that goes with it,
 * by polling UiControl in Update. When UiControl.TxtUpdateNr changes, GettTxt splits
 * UiControl.infoText into pages with UiControl.splitText, rebuilds the page dots and redraws.
 * Changes of UiControl.textOn drive the animator's "OffOn" bool, and OffOnVoice then plays or
 * pauses audio. voiceOn swaps in UiControl.voice, and voiceMute pauses or resumes playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiTextBar : MonoBehaviour {
    /// <summary>
    /// Page length passed to splitText; it is also the text length from which the scroll bar is
    /// shown.
    /// </summary>
    public int raidziuSkaicius = 60;
    public bool edit = false;
    public int TxtNr = 0;
    /// <summary>
    /// Snapshot of UiControl.voicePush taken at Start and written back each time a new clip is
    /// loaded.
    /// </summary>
    bool voicePush = false;
    
    public GameObject scroolBar = null;
    public string[] textas;

    public Text infoText;

    public string pavadinimas = string.Empty;

    public Text pavadinimasText; 
    public GameObject mapNameObect;
    public GameObject prevButon;
    public GameObject nextButon;
    public GameObject targetPage;
    public GameObject prefabPage;

	public AudioSource audioSource;


    public Color[] pageColors = new Color[2];

    /// <summary>
    /// One dot per page, in page order, so it can be indexed by TxtNr.
    /// </summary>
    GameObject[] pageList;

    /// <summary>
    /// Set once a pushed clip has started; the next PlayAuio call after it stops clears voicePush
    /// instead of replaying.
    /// </summary>
    private bool pushPlaying = false;

    /// <summary>
    /// offOn mirrors UiControl.textOn and updateNr mirrors TxtUpdateNr; a change in either triggers
    /// a refresh in Update.
    /// </summary>
    bool offOn = false;
    bool restart = false;
    public Animator animationOffOn;

    bool muteOn = false;
    int updateNr = 0;

    private float time = 0.0f;

    /// <summary>
    /// The last name shown, so the same name is not animated twice.
    /// </summary>
    private string mapName;



    // Use this for initialization
    void Start()
    {
        voicePush = UiControl.voicePush;

        SurastiAudioSource();

        if (scroolBar)
        {
            // UiLoader.load clears this flag on each load, and a scroll-bar text bar sets it
            // again.
            UiControl.scrollbar = true;
        }


    }

    void SurastiAudioSource()
    {
        if (!audioSource)
        {
            // Falls back to the main camera's AudioSource and adds one if it has none.
            audioSource = Camera.main.gameObject.GetComponent<AudioSource>();
            if (audioSource == null)
            {
                audioSource = Camera.main.gameObject.AddComponent<AudioSource>();
            }
        }
    }

    void PauseOffOn()
    {
        if (UiControl.voiceMute)
        {
            // Muting pauses only once. Unmuting resumes only when the source is not already
            // playing and, as in OffOnVoice, the text is shown or the clip is pushed.
            if (!muteOn && audioSource)
            {
                audioSource.Pause();
                muteOn = true;
            }

        }
        else
        {
            if (muteOn && audioSource)
            {
                if (!audioSource.isPlaying && (UiControl.voicePush || UiControl.textOn))
                {
                    audioSource.Play();
                }
                muteOn = false;

            }


        }


    }
    // Update is called once per frame
    void Update()
    {
        // Runs first; GettTxt ends in OffOnAnimation, which updates offOn before the next check.
        if (UiControl.TxtUpdateNr != updateNr)
        {
            GettTxt();
        }

        if (offOn != UiControl.textOn)
        {
            OffOnAnimation();
        }

        if (UiControl.voiceOn && !UiControl.noVoice)
        {
            UpdateVoiceSource();
        }


        if (UiControl.mapNameUpdate)
        {
            UpdateMapName();
        }

        PauseOffOn();


    }

    void UpdateMapName()
    {
        Debug.Log("------>map name");
        // Cleared before the checks, so each request is used up even when nothing is shown.
        UiControl.mapNameUpdate = false;
        if (!mapNameObect)
        {
            return;
        }
        if(UiControl.mapName == string.Empty)
        {
            return;
        }

        if (mapName == UiControl.mapName)
        {
            return;
        }
        

        
        mapName = UiControl.mapName;

        mapNameObect.SetActive(true);
        mapNameObect.GetComponent<Text>().text = UiControl.mapName;
        Animator mapNameAnimation = mapNameObect.GetComponent<Animator>();
        // Flipping the bool replays the animation for each new name.
        bool state = mapNameAnimation.GetBool("OffOn");
        mapNameAnimation.SetBool("OffOn",!state);

    }

    //--------------->>> update leistu simas jeigu sena detaze tai surastu nauja ir ikelt
    void UpdateVoiceSource()
    {
        Debug.Log("ikelia ---> audio: " + audioSource);
        UiControl.voiceOn = false;
        // The old source is gone after a scene load: the new scene's one is taken.
        SurastiAudioSource();
        // The same clip is left playing untouched.
        if (audioSource.clip == UiControl.voice)
        {
            return;
        }
        audioSource.clip = UiControl.voice;
        // Stop rewinds, so OffOnVoice can start the new clip from the beginning.
        audioSource.Stop();
        pushPlaying = false;
        UiControl.voicePush = voicePush;
        OffOnVoice();


    }

    //-------------------->>> jungiam paspaudzius text bar'a
    void OffOnVoice()
    {
        if (!UiControl.voiceMute)
        {

            if (UiControl.voicePush || UiControl.textOn)
            {
                PlayAuio();
            }
            else
            {
                StopAudio();
            }
        }
        else
        {
            StopAudio();
        }

    }

    //------------->>> leidziam garso traka
    void PlayAuio()
    {
        if (!audioSource)
        {
            return;
        }
        if (audioSource.isPlaying)
        {
            return;
        }
        // Example: a pushed clip plays and pushPlaying is set. When it ends and this runs again,
        // voicePush is cleared and nothing replays; clips that are not pushed start again.
        if (UiControl.voicePush && pushPlaying)
        {
            UiControl.voicePush = false;
            pushPlaying = false;
        }
        else
        {
            audioSource.Play();
            if (audioSource.isPlaying)
            {
                pushPlaying = true;
            }
        }
    }

    //-------------------->>> stabdom garso traka
    void StopAudio()
    {
        if (!audioSource)
        {
            return;
        }
        // Pause keeps the position, so showing the text again resumes the clip.
        audioSource.Pause();
    }

    //------------------->>> textBar'a išjungia kaikudemo tipo metodu
    public void OffText()
    {
        // Update also sees the textOn change and calls OffOnAnimation.
        animationOffOn.SetBool("OffOn",false);
        UiControl.textOn = false;
    }

    //---------------------------------------->>> valdo texto animacija
    void OffOnAnimation()
    {
        offOn = UiControl.textOn;
        bool animacijosBusena = animationOffOn.GetBool("OffOn");
        
        //---------------->>> jeigu pasibaige textas bet dar reikia kazkka atnaujint
        if (offOn && animacijosBusena == offOn)
        {
            restart = !animationOffOn.GetBool("restart");
            animationOffOn.SetBool("restart", restart);

        }
        else
        {
            restart = false;
            animationOffOn.SetBool("restart", restart);
        }

        animationOffOn.SetBool("OffOn", offOn);
        OffOnVoice();
    }

    //-------------- nustato controlsus jeigu veikia
    void SetUpButtons()
    {
        if (!prevButon || !nextButon)
        {
            return;
        }
        if (textas.Length < 2)
        {
            prevButon.SetActive(false);
            nextButon.SetActive(false);
            targetPage.SetActive(false);
        }
        else
        {
            prevButon.SetActive(true);
            nextButon.SetActive(true);
            targetPage.SetActive(true);
        }
    }

    //------------>>> updateinam textBar'a
    void UpdateScrool()
    {
        if (pavadinimasText)
        {
            pavadinimasText.text = pavadinimas;
        }

        if (infoText)
        {
            // ¤ becomes a non-breaking space; in scroll mode ¶ is dropped, while GettTxt turns it
            // into # before splitting pages.
            string naujas = UiControl.infoText.Replace("¤", "\u00A0");
            naujas = naujas.Replace("¶", string.Empty);
            infoText.text = naujas;
        }
        // The scroll bar is shown only for text of raidziuSkaicius characters or more.
        scroolBar.SetActive(UiControl.infoText.Length >= raidziuSkaicius);


    }

    void AtnaujintiPavadinima()
    {
        pavadinimas = pavadinimas.Replace("\n", string.Empty);
    }

    //------------>>>>> atnaujinam text bara
    void UdateText()
    {
        AtnaujintiPavadinima();
        if (scroolBar)
        {
            UpdateScrool();
            return;
        }
        if (infoText && TxtNr < textas.Length)
        {
            string naujas = textas[TxtNr].Replace("¤", "\u00A0");
            infoText.text = naujas;
        }
        if (pavadinimasText)
        {
            pavadinimasText.text = pavadinimas;
        }

        //----------------------->>> irankiai uzblokinti jeigu text baras mazesnis uz 2
        if (textas.Length < 2)
        {
            return;
        }
        // Example with three pages: page 0 disables Back, page 1 enables both, page 2 disables
        // Next.
        if (TxtNr == 0)
        {
            prevButon.GetComponent<Button>().interactable = false;
            nextButon.GetComponent<Button>().interactable = true;
        }
        else if (TxtNr < textas.Length - 1)
        {
            prevButon.GetComponent<Button>().interactable = true;
            nextButon.GetComponent<Button>().interactable = true;
        }
        else
        {

            prevButon.GetComponent<Button>().interactable = true;
            nextButon.GetComponent<Button>().interactable = false;
        }

        //--------->>> tikrina ar nereikia update page bar'o
        if (!prefabPage || !targetPage)
        {
            return;
        }
        // Dots are coloured only with two or more pages: pageColors[0] for the current page,
        // pageColors[1] for the rest.
        if (pageList.Length < 2)
        {
            return;
        }
        NuspalvintiPuslapius();
    }

    //------------>>> triname apskritimus
    void SunaikintiApskritimus()
    {
        if (!prefabPage || !targetPage)
        {
            return;
        }
        foreach (Transform t in targetPage.transform)
        {
            // Destroy waits until the end of the frame, while pageList is replaced at once by
            // SukurtiPuslapioApskritimus.
            Destroy(t.gameObject);
        }
    }

    //-------------->>> settinam teksto dali
    void NuspalvintiPuslapius()
    {
        if (scroolBar)
        {
            return;
        }
        for (int i = 0; i < textas.Length; i++)
        {

            if (i == TxtNr)
            {
                pageList[i].GetComponentInChildren<Image>().color = pageColors[0];
            }
            else
            {
                pageList[i].GetComponentInChildren<Image>().color = pageColors[1];
            }
        }
    }

    //------------>>> sukuriame apskriticus :)
    void SukurtiPuslapioApskritimus()
    {
        if (!prefabPage || !targetPage)
        {
            return;
        }
        pageList = new GameObject[textas.Length];
        for (int i = 0; i < textas.Length; i++)
        {
            GameObject pg = Instantiate(prefabPage) as GameObject;

            // worldPositionStays false keeps the prefab's local layout under targetPage.
            pg.transform.SetParent(targetPage.transform, false);
            pg.transform.localScale = Vector3.one;
            pageList[i] = pg;
        }
    }

    // updeityna texteli
    void GettTxt()
    {
        // Each new text starts on page 0.
        TxtNr = 0;
        updateNr = UiControl.TxtUpdateNr;
        pavadinimas = UiControl.infoTextPavadinimas;
        string s = UiControl.infoText;
        s = s.Replace("¶", "#");

        textas = UiControl.splitText(s, raidziuSkaicius);

        SetUpButtons();
        SunaikintiApskritimus();
        SukurtiPuslapioApskritimus();
        UdateText();
        // Re-syncs the animation; if the text is already on, this restarts it.
        OffOnAnimation();
    }

    // atvaizduoja textus atgal
    public void Back()
    {
        // Back and Next clamp to the page range and always redraw.
        if (TxtNr > 0)
        {
            TxtNr -= 1;
        }
        UdateText();
    }

    // atvaizduoja textus forward'as
    public void Next()
    {
        if (TxtNr < textas.Length - 1)
        {
            TxtNr += 1;
        }
        UdateText();
    }

    public void Off()
    {
        UiControl.textOn = false;
    }

    public void On()
    {
        UiControl.textOn = true;
    }

    public void OffOn()
    {
        UiControl.textOn = !UiControl.textOn;

    }


}
