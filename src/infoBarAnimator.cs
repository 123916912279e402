/*
 * Shows one entry, chosen by selected, from three parallel string lists in UI Text objects, and
 * lets the user edit and save them. Start fills the lists from text assets or, with edit set, from
 * the copies TxtLoader saved under saveName, then refreshes display and editor. The editor shows
 * the selected entry in InputFields, and SaveInfo reads the edited Text back into the lists before
 * saving or showing. Changing the entry flips the offOn animator's bool.
 */
using UnityEngine;
using UnityEngine.UI;

public class infoBarAnimator : MonoBehaviour
{
    public bool edit = false;
    public bool editON = false;
    /// <summary>
    /// When set, Start saves the inspector lists under saveName and skips LoadTxt.
    /// </summary>
    public bool isaugotiDabartini = false;

    public GameObject editTekst;
    public GameObject editInfoName;
    public GameObject editInfoTekst;
    public GameObject editSaveBut;
    /// <summary>
    /// The two info lists are stored under this name with "Pav" and "Apr" appended.
    /// </summary>
    public string saveName = "failoPavadinimas";

    public int selected = 0;

    public GameObject tekst;
    public GameObject infoTekst;
    /// <summary>
    /// Per-entry visibility of infoTekst; a selected index past its end hides infoTekst.
    /// </summary>
    public bool[] showInfoTekst;
    public GameObject tekstPav;
    public GameObject tekstApr;
    public GameObject offOn;
    public GameObject offOn2;

    public TextAsset tekstFile;
    public TextAsset tekstFilePav;
    public TextAsset tekstFileApr;

    public string[] tekstai;

    public string[] infoTextPavadinimas;
    public string[] infoTextAprasymas;

    private void Start()
    {
        editON = edit;
        if (isaugotiDabartini)
        {
            // The editor is filled first, so the entry that Save reads back from it keeps its value.
            UpdateEdtiText();
            Save();
        }

        if (tekstFile && !edit && !isaugotiDabartini)
        {
            LoadTxt();
        }

        // With edit set, LoadTxt was skipped above and the lists come from the saved copies; empty
        // lists stay empty.
        if (edit)
        {
            Load();
        }
        
        // The display is filled before setupEdit, which then fills the editor if edit is on.
        UpdateInfo();
        setupEdit();

    }

    public void Update()
    {
        // editON is set only in Start, so Tab toggles editing only when edit was on at start.
        if ((Input.GetKeyDown(KeyCode.Tab)) && editON)
        {
            edit = !edit;
            setupEdit();
        }
    }


    public void setupEdit()
    {
        // Every editor panel, the parent of each edit Text, is hidden first; in edit mode only
        // panels with a nonempty list reappear.
        if (editTekst)
        {
            editTekst.transform.parent.gameObject.SetActive(false);
        }
        if (editInfoName)
        {
            editInfoName.transform.parent.gameObject.SetActive(false);
        }
        if (editInfoTekst)
        {
            editInfoTekst.transform.parent.gameObject.SetActive(false);
        }
        if (editSaveBut)
        {
            editSaveBut.SetActive(false);
        }

        if (edit)
        {
            UpdateEdtiText();

            if (editSaveBut)
            {
                editSaveBut.SetActive(true);
            }
            if (editTekst && tekstai.Length > 0)
            {
                editTekst.transform.parent.gameObject.SetActive(true);
            }
            if (editInfoName && infoTextPavadinimas.Length > 0)
            {
                editInfoName.transform.parent.gameObject.SetActive(true);
            }
            if (editInfoTekst && infoTextAprasymas.Length > 0)
            {
                editInfoTekst.transform.parent.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Commits the editor text into the lists before redisplaying, so the shown entry matches the
    /// edits.
    /// </summary>
    public void ShwoText()
    {
        SaveInfo();
        UpdateInfo();
    }

    private void UpdateInfo()
    {
        // Each list is checked against selected on its own, so a shorter list leaves its field
        // showing its old text.
        if (tekstai.Length > selected && tekst)
        {
            tekst.GetComponent<Text>().text = tekstai[selected];
        }
        if (infoTekst)
        {
            if (showInfoTekst.Length > selected)
            {
                if (infoTekst.activeSelf != showInfoTekst[selected])
                {
                    infoTekst.SetActive(showInfoTekst[selected]);
                }

                if (showInfoTekst[selected])
                {
                    if (infoTextPavadinimas.Length > selected && tekstPav)
                    {
                        tekstPav.GetComponent<Text>().text = infoTextPavadinimas[selected];
                    }
                    if (infoTextAprasymas.Length > selected && tekstApr)
                    {
                        tekstApr.GetComponent<Text>().text = infoTextAprasymas[selected];
                    }
                }
            }
            else
            {
                infoTekst.SetActive(false);
            }
        }
    }

    private void UpdateEdtiText()
    {

        if (editTekst && tekstai.Length > selected)
        {
            // Both the InputField and its child Text are set, because SaveInfo reads the child
            // Text, not the InputField.
            editTekst.transform.parent.gameObject.GetComponent<InputField>().text = tekstai[selected];
            editTekst.GetComponent<Text>().text = tekstai[selected];
        }

        if (editInfoName && infoTextPavadinimas.Length > selected)
        {
            editInfoName.transform.parent.gameObject.GetComponent<InputField>().text = infoTextPavadinimas[selected];
            editInfoName.GetComponent<Text>().text = infoTextPavadinimas[selected];
        }

        if (editInfoTekst && infoTextAprasymas.Length > selected)
        {
            editInfoTekst.transform.parent.gameObject.GetComponent<InputField>().text = infoTextAprasymas[selected];
            editInfoTekst.GetComponent<Text>().text = infoTextAprasymas[selected];
        }
    }

    private void SaveInfo()
    {
        if (editTekst && tekstai.Length > selected)
        {
            tekstai[selected] = editTekst.GetComponent<Text>().text;
        }
        if (editInfoName && infoTextPavadinimas.Length > selected)
        {
            infoTextPavadinimas[selected] = editInfoName.GetComponent<Text>().text;
        }
        if (editInfoTekst && infoTextAprasymas.Length > selected)
        {
            infoTextAprasymas[selected] = editInfoTekst.GetComponent<Text>().text;
        }
    }

    /// <summary>
    /// SaveInfo runs first so the entry being edited is included; lists of length 0 are not
    /// written.
    /// </summary>
    public void Save()
    {
        SaveInfo();
        if (tekstai.Length > 0)
        {
            TxtLoader.SaveList(tekstai, saveName);
        }
        if (infoTextPavadinimas.Length > 0)
        {
            TxtLoader.SaveList(infoTextPavadinimas, saveName + "Pav");
        }
        if (infoTextAprasymas.Length > 0)
        {
            TxtLoader.SaveList(infoTextAprasymas, saveName + "Apr");
        }
    }

    public void Load()
    {
        if (tekstai.Length > 0)
        {
            tekstai = TxtLoader.LoadList(saveName, tekstai.Length);
        }
        if (infoTextPavadinimas.Length > 0)
        {
            infoTextPavadinimas = TxtLoader.LoadList(saveName + "Pav", infoTextPavadinimas.Length);
        }
        if (infoTextAprasymas.Length > 0)
        {
            infoTextAprasymas = TxtLoader.LoadList(saveName + "Apr", infoTextAprasymas.Length);
        }
    }

    /// <summary>
    /// Only lists whose asset is assigned are replaced; the others keep their inspector values.
    /// </summary>
    private void LoadTxt()
    {
        if (tekstFile)
        {
            tekstai = TxtLoader.LoadListFromTxtFile(tekstFile);
        }
        if (tekstFilePav)
        {
            infoTextPavadinimas = TxtLoader.LoadListFromTxtFile(tekstFilePav);
        }
        if (tekstFileApr)
        {
            infoTextAprasymas = TxtLoader.LoadListFromTxtFile(tekstFileApr);
        }
    }

    public void OffOn2()
    {
        if (offOn2)
        {
            // Reads the animator bool and writes its negation, so each call flips it.
            bool ijungta = offOn2.GetComponent<Animator>().GetBool("OffOn");
            offOn2.GetComponent<Animator>().SetBool("OffOn", !ijungta);
        }
    }


    public void OffOn()
    {
        if (offOn)
        {
            bool ijungta = offOn.GetComponent<Animator>().GetBool("OffOn");
            offOn.GetComponent<Animator>().SetBool("OffOn", !ijungta);
        }
    }

    /// <summary>
    /// Sets the bool directly instead of flipping it.
    /// </summary>
    public void SetOffOn(bool OnOFF)
    {
        if (offOn)
        {
            offOn.GetComponent<Animator>().SetBool("OffOn", OnOFF);
        }
    }

    /// <summary>
    /// Shows arbitrary text without touching the lists or selected.
    /// </summary>
    public void PakeistiTeksta(string t)
    {
        if (tekst)
        {
            tekst.GetComponent<Text>().text = t;
        }

        OffOn();
    }

    /// <summary>
    /// The editor is refilled from the lists without calling SaveInfo, so text typed for the
    /// previous entry and not yet committed is replaced.
    /// </summary>
    public void PakeistiTekstaBar(int numeris)
    {
        selected = numeris;
        UpdateInfo();

        if (edit)
        {
            UpdateEdtiText();
        }

        OffOn();
    }

    /// <summary>
    /// Wraps by the length of infoTextPavadinimas, e.g. with 3 names 2 goes to 0; it needs at least
    /// one name, as a modulo by zero throws.
    /// </summary>
    public void kitasVeiksmas()
    {
        selected++;
        selected = selected % infoTextPavadinimas.Length;

        UpdateInfo();

        if (edit)
        {
            UpdateEdtiText();
        }

        OffOn();
    }
}
