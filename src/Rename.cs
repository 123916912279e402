/*
 * In edit mode and play mode, renames each descendant transform to pavadinimas + "_" + index once
 * per switch-on of atnaujinti; clearing atnaujinti rearms it through atnaujino.
 */
using UnityEngine;

[ExecuteInEditMode]

public class Rename : MonoBehaviour
{
    public bool atnaujinti = false;

    private bool atnaujino = false;

    public Transform[] objektai;

    public string pavadinimas = string.Empty;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!atnaujinti)
        {
            atnaujino = false;
        }
        else


            if (atnaujinti && !atnaujino)
            {
                Atnaujinti();
            }
    }

    private void Atnaujinti()
    {
        objektai = GetComponentsInChildren<Transform>();
        // Index 0 is this object's own transform, because GetComponentsInChildren lists it first,
        // so it keeps its name.
        for (int i = 1; i < objektai.Length; i++)
        {
            if (!objektai[i])
            {
                return;
            }

            objektai[i].name = pavadinimas + "_" + i;
        }
        atnaujino = true;
    }

}
