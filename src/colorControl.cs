/*
 * Caches the Renderer of each entry in objektai once in Start. Every frame it then sets each
 * material's "_Color" to the spalvos entry at the same index, so spalvos needs at least as many
 * entries as objektai.
 */
using UnityEngine;

public class colorControl : MonoBehaviour {

    Renderer[] render;
    public GameObject[] objektai;
    public Color[] spalvos;

    // Use this for initialization
    void Start () {
        render = new Renderer[objektai.Length];

        for (int i = 0; i < render.Length; i++) {
            render[i] = objektai[i].GetComponent<Renderer>();
        }
    }
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i<render.Length; i++) {
            render[i].material.SetColor("_Color", spalvos[i]);
        }
    }
}
