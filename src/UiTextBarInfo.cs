/*
 * Drives a shared info bar through static fields on UiControl. It holds parallel lists of titles,
 * descriptions and audio clips indexed by selected, and publishes the chosen entry's text, title
 * and clip. Awake loads the lists from informacija's data, from TextAssets through TxtLoader, or
 * from saved files. It also sets the force, open-on-start and button flags and sends the first
 * entry. Update reacts to the global edit toggle, to a pending forced-text request and to
 * selection changes while editing. In edit mode an editor panel shows the current entry in input
 * fields, and their text is copied back into the lists when the selection moves or SaveTxt runs.
 */
using UnityEngine;
using UnityEngine.UI;


public class UiTextBarInfo : MonoBehaviour {
    public bool notUpdateSelected; // neatnaujinti sekančio failo iš bendros listos

    public bool editorOff;
    public bool load2; //  load List() alternatyvus skaitymas
    public bool textload2; // load List() alternatyvus skaitymas
    public bool pavadinimasPagalObjekta;
    public bool[] knopkesRodymas; // rodyti speciali knopką jei tekstas pasikeis jei tuščias tada visada rodyti
    public bool voicePush;
    public bool showButton; // rodyti infoBar knopką
    public bool infoBarOpenOnStart; // ar verta rodyti infoBår pradžioje start scenoje
    public bool jauPazymetaPreke;
    public int selected; // nustayrti dabartinį pazymėta tekstą kuris veikia su inforBar info
    public bool notImportText; // nesaukti naujų tekstų

    public TextAsset tekstFileApr;
    public TextAsset tekstFilePav;
    public string[] infoTextAprasymas;
    public string[] infoTextPavadinimas;
    public AudioClip[] infoTextAudio;
    public bool forceText;
    public bool forcefromList;
    int forceInt;
    public AudioClip forceAudio;
    public bool save; // išsaugojimas į failus
    public bool edit; // redaktorius
    public string[] pavadinimas = new string[1];
    public string forcePavadinimas = "Informacija";
    public string forceTxt = "Informacijos aprašymas";
    public GameObject editor;
    public Text editTextApr;
    public Text editTextPav;
    public InputField inputAprasymas;
    public InputField inputPavadinimas;
    public string saveName = "failoPavadinimas";
    int edited;

    //tester
    public bool test; // testui naudoti posūkis ir pan.
    public string testPavadinimas, testTekstas;
    public AudioClip testAudio;
    public bool testOffOn;

    /// <summary>
    /// Publishes the forced message once UiControl.foreceText[1] is raised, then clears that flag.
    /// With forcefromList it sends the entry at forceInt, paired with a clip only if the audio list
    /// reaches that index. Otherwise it sends the fixed forceTxt and forcePavadinimas.
    /// </summary>
    void UpdateForceText() {
        Debug.Log("veikia-->push text: "+forceInt);
        if (forcefromList) {
            AudioClip au = null;
            if (forceInt < infoTextAudio.Length) {
                au = infoTextAudio[forceInt];
            }
            NusiustiZinute(infoTextAprasymas[forceInt], infoTextPavadinimas[forceInt], au);
            selected = forceInt;
        } else {
            NusiustiZinute(forceTxt, forcePavadinimas, forceAudio);
        }
        UiControl.foreceText[1] = false;
    }

    void Awake() {
        // When the input fields are not assigned, they are looked up on the parents of the edit
        // Text objects.
        if (editTextApr && !inputAprasymas) {
            inputAprasymas = editTextApr.transform.parent.gameObject.GetComponent<InputField>();
        }
        if (editTextPav && !inputPavadinimas) {
            inputPavadinimas = editTextPav.transform.parent.gameObject.GetComponent<InputField>();
        }
        if (!notImportText) {
            LoadText();
        }
        // jauPazymetaPreke makes this bar start from the globally selected index instead of the
        // Inspector value.
        if (jauPazymetaPreke)
            selected = UiControl.selected;
        if (forcefromList) {
            if (jauPazymetaPreke)
                forceInt = UiControl.selected;
            // forcefromList turns on forceText as well.
            forceText = forcefromList;
        }
        if (save) {
            SaveTxt();
        }
        // Slot 0 of UiControl.foreceText tells whether forcing is enabled; Update and ShowButton
        // read it.
        UiControl.foreceText[0] = forceText;
        UiControl.textOn = infoBarOpenOnStart;
        if (editor) {
            editor.SetActive(false);
        }
        // When global editing is available and this bar does not opt out, the edit state follows
        // UiControl.editOn and the saved lists replace the loaded ones.
        if (UiControl.edit && !editorOff) {
            edit = UiControl.editOn;
            LoadTxt();
        }
        // In edit mode these early returns skip sending the first entry, so nothing is published
        // from Awake when save is set or a fixed forced text is in use.
        if (edit) {
            Debug.Log("edit mode--.");
            if (save) {
                return;
            }
            if (!forcefromList && forceText) {
                return;
            }
            EditMode();
        }
        SendIt(selected);
        Pavadinimas(selected);
        PushVoice(voicePush);
        ShowButton(showButton);
    }

    /// <summary>
    /// Acts only when UiControl.editOn changes. Entering edit mode opens the editor, unless a fixed
    /// forced text is in use. Leaving it hides the editor and reloads the saved lists. In both
    /// cases the current entry is then resent.
    /// </summary>
    void UpdateEdtiMode() {
        if (edit == UiControl.editOn) {
            return;
        }
        edit = UiControl.editOn;
        if (edit) {
            if (!forcefromList && forceText) {
                return;
            }
            EditMode();
        } else {
            if (editor) {
                editor.SetActive(false);
            }
            LoadTxt();
        }
        SendIt(selected);
        Pavadinimas(selected);
    }

    void Update() {
        if (UiControl.edit) {
            UpdateEdtiMode();
        }
        if (UiControl.foreceText[0] && UiControl.foreceText[1]) {
            UpdateForceText();
        }
        if (test) {
            Test();
        }
        // Moving the selection while editing stores the edits for the previous entry and loads the
        // new entry into the fields.
        if (edit) {
            if (edited != selected) {
                UpdateTexEdit();
            }
        }
    }

    /// <summary>
    /// While forcing is enabled the button is shown whatever state is passed.
    /// </summary>
    void ShowButton(bool state) {
        UiControl.textButon = state;
        if (UiControl.foreceText[0]) {
            UiControl.textButon = true;
        }
    }

    void EditMode() {
        Debug.Log("edit mode on");
        LoadTxt();
        if (editor) {
            editor.SetActive(true);
        }
        UpdateTexEdit();
    }

    /// <summary>
    /// Publishes a map name for entry nr. It takes the name from the titles list when
    /// pavadinimasPagalObjekta is set and from pavadinimas otherwise. An out-of-range index sends
    /// nothing and leaves the update flag untouched.
    /// </summary>
    public void Pavadinimas(int nr) {
        if (pavadinimasPagalObjekta) {
            if (infoTextPavadinimas.Length-1 < nr) {
                return;
            }
            UiControl.mapName = infoTextPavadinimas[nr];
            UiControl.mapNameUpdate = true;
        } else {
            if (pavadinimas.Length-1 < nr) {
                return;
            }
            UiControl.mapName = pavadinimas[nr];
            UiControl.mapNameUpdate = true;
        }
    }

    public void OffText() {
        UiControl.textOn = false;
    }

    /// <summary>
    /// Unlike SendIt, this also opens the bar and sets voiceOn according to whether a clip was
    /// given.
    /// </summary>
    public void NusiustiZinute(string txt, string name,AudioClip audio=null) {
        SendTxt(txt, name);
        UiControl.textOn = true;
        UiControl.voice = audio;
        if (audio == null)
            UiControl.voiceOn = false;
        else
            UiControl.voiceOn = true;
    }

    /// <summary>
    /// TxtUpdateNr rises only when the text or the title actually changes, so listeners can spot
    /// new content by the counter.
    /// </summary>
    void SendTxt(string txt,string name) {
        if (UiControl.infoText == txt && UiControl.infoTextPavadinimas==name) {
            return;
        }
        UiControl.TxtUpdateNr++;
        UiControl.infoText = txt;
        UiControl.infoTextPavadinimas = name;
    }

    public void UpdateSelectedforTimeLine(int nr) {
        Debug.Log("updaitina informaciją - TimeLine");
        selected = nr;
        SendIt(selected);
        Pavadinimas(selected);
        PushVoice(voicePush);
    }

    /// <summary>
    /// Same as UpdateSelectedforTimeLine except that no map name is published.
    /// </summary>
    public void UpdateTextOnly(int nr) {
        selected = nr;
        SendIt(nr);
        PushVoice(voicePush);
    }

    /// <summary>
    /// Both text lists must reach nr, or nothing is sent. A missing clip is sent as null. It also
    /// clears UiControl.foreceText[2].
    /// </summary>
    public void SendIt(int nr) {
        if (infoTextAprasymas.Length-1 < nr || infoTextPavadinimas.Length-1 < nr) {
            return;
        }
        SendTxt(infoTextAprasymas[nr], infoTextPavadinimas[nr]);
        if (nr < infoTextAudio.Length) {
            SendAudio(infoTextAudio[nr]);
        } else {
            SendAudio(null);
        }
        UiControl.foreceText[2] = false;
    }

    /// <summary>
    /// Test mode resends the test text every frame; the duplicate check in SendTxt keeps the update
    /// counter from rising each time.
    /// </summary>
    void Test() {
        SendTxt(testTekstas, testPavadinimas);
        if (testAudio) {
            SendAudio(testAudio);
        }
        OnInfoBar(testOffOn);
    }

    /// <summary>
    /// informacija's shared data is used when it holds an entry whose id equals saveName. Otherwise
    /// the two TextAssets are parsed, and textload2 picks TxtLoader's alternative reader. A missing
    /// asset leaves that list as it was set in the Inspector.
    /// </summary>
    void LoadText() {
        if (informacija.updated) {
            // This message is set before the search and overwritten on a match, so it stays only
            // when no entry is found.
            console.print = "www nerado teksto: @" + saveName;
            for (int i = 0; i < informacija.info.Length; i++) {
                if (informacija.info[i].id == saveName) {
                    infoTextPavadinimas = informacija.info[i].pavadinimas;
                    infoTextAprasymas = informacija.info[i].tekstas;
                    console.print = "www loaded - @" + saveName + " - show:" + showButton;
                    return;
                }
            }
        }
        if (textload2) {
            if (tekstFilePav) {
                infoTextPavadinimas = TxtLoader.LoadListFromTxtFile2(tekstFilePav);
            }
            if (tekstFileApr) {
                infoTextAprasymas = TxtLoader.LoadListFromTxtFile2(tekstFileApr);
            }
            Debug.Log("tekstas: " + (infoTextAprasymas.Length > 0 ? infoTextAprasymas[0] : string.Empty));
        } else {
            if (tekstFilePav) {
                infoTextPavadinimas = TxtLoader.LoadListFromTxtFile(tekstFilePav);
            }
            if (tekstFileApr) {
                infoTextAprasymas = TxtLoader.LoadListFromTxtFile(tekstFileApr);
            }
        }
    }

    /// <summary>
    /// Records the selection both locally and globally, then stops if notUpdateSelected is set.
    /// Otherwise, when knopkesRodymas reaches nr, that entry decides whether the button shows, and
    /// the entry is sent.
    /// </summary>
    public void UpdateInfoTextAll(int nr) {
        selected = nr;
        UiControl.selected = nr;
        if (notUpdateSelected) {
            return;
        }
        if (knopkesRodymas.Length > 0) {
            if (knopkesRodymas.Length > nr) {
                ShowButton(knopkesRodymas[nr]);
            }
        }
        SendIt(selected);
        Pavadinimas(selected);
        PushVoice(voicePush);
    }

    /// <summary>
    /// The edits for the previously shown index are stored before edited is moved to selected.
    /// Swapping those two steps would write the old field text into the new index.
    /// </summary>
    void UpdateTexEdit() {
        Debug.Log("------------------------------------------>");
        Debug.Log("------->: " + (infoTextPavadinimas.Length > 0 ? infoTextPavadinimas[0] : string.Empty));
        if (edit && !save) {
            if (edited != selected) {
                SaveTxtInfo();
            }
        }
        edited = selected;
        // The fields are filled only when the list is non-empty, and selected must lie inside it.
        if (editTextApr && infoTextAprasymas.Length > 0) {
            editTextApr.text = infoTextAprasymas[selected];
            inputAprasymas.text = infoTextAprasymas[selected];
        }
        if (editTextPav && infoTextPavadinimas.Length > 0) {
            editTextPav.text = infoTextPavadinimas[selected];
            inputPavadinimas.text = infoTextPavadinimas[selected];
        }
    }

    /// <summary>
    /// Writes the input field contents back into the entry at edited.
    /// </summary>
    void SaveTxtInfo() {
        if (editTextApr && infoTextAprasymas.Length > 0) {
            infoTextAprasymas[edited] = inputAprasymas.text;
        }
        if (editTextPav && infoTextPavadinimas.Length > 0) {
            infoTextPavadinimas[edited] = inputPavadinimas.text;
        }
    }

    /// <summary>
    /// Shows a saved message through the map name and stores the current edits. It writes each
    /// non-empty list under saveName plus "Pav" or "Apr", with load2 picking the alternative
    /// format. It then resends the edited entry. For example, the default saveName writes
    /// "failoPavadinimasPav" and "failoPavadinimasApr".
    /// </summary>
    public void SaveTxt() {
        UiControl.mapName = "išsaugota: txt/" + saveName + "...";
        UiControl.mapNameUpdate = true;
        if (edit && !save) {
            SaveTxtInfo();
        }
        if (load2) {
            if (infoTextPavadinimas.Length > 0) {
                TxtLoader.SaveList2(infoTextPavadinimas, saveName + "Pav");
            }
            if (infoTextAprasymas.Length > 0) {
                TxtLoader.SaveList2(infoTextAprasymas, saveName + "Apr");
            }
        } else {
            if (infoTextPavadinimas.Length > 0) {
                TxtLoader.SaveList(infoTextPavadinimas, saveName + "Pav");
            }
            if (infoTextAprasymas.Length > 0) {
                TxtLoader.SaveList(infoTextAprasymas, saveName + "Apr");
            }
        }
        SendIt(edited);
    }

    /// <summary>
    /// Reads the lists back from the same names, passing their current lengths. An empty list is
    /// not reloaded, so a list must already have entries for saved text to appear.
    /// </summary>
    public void LoadTxt() {
        print("load location: " + saveName);
        if (load2) {
            if (infoTextPavadinimas.Length > 0) {
                infoTextPavadinimas = TxtLoader.LoadList2(saveName + "Pav", infoTextPavadinimas.Length);
            }
            if (infoTextAprasymas.Length > 0) {
                infoTextAprasymas = TxtLoader.LoadList2(saveName + "Apr", infoTextAprasymas.Length);
            }
        } else {
            if (infoTextPavadinimas.Length > 0) {
                infoTextPavadinimas = TxtLoader.LoadList(saveName + "Pav", infoTextPavadinimas.Length);
            }
            if (infoTextAprasymas.Length > 0) {
                infoTextAprasymas = TxtLoader.LoadList(saveName + "Apr", infoTextAprasymas.Length);
            }
        }
    }

    void OnInfoBar(bool state) {
        UiControl.textOn = state;
    }

    /// <summary>
    /// A new clip turns voice on; passing the clip already set leaves all flags unchanged.
    /// </summary>
    void SendAudio(AudioClip audio) {
        if (UiControl.voice == audio) {
            return;
        }
        UiControl.voiceOn = true;
        UiControl.voice = audio;
    }

    /// <summary>
    /// Sets voiceOn even when no clip is present.
    /// </summary>
    void PushVoice(bool state) {
        Debug.Log("---> voice on");
        UiControl.voiceOn = true;
        UiControl.voicePush = state;
    }
}
