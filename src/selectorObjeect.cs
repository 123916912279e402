/*
 * Highlights what the mouse points at, either whole objects from a list or the materials of a
 * single object. Start copies the Inspector settings into static fields, so the last instance to
 * start sets the shared state, and it stores each target's default colour. While live is set,
 * Update raycasts from the mouse every frame. The hit object or submesh becomes selected, the
 * previous one gets its default colour back, and the new one takes spalvaSelected.
 */
using UnityEngine;

public class selectorObjeect : MonoBehaviour {
    public UiTextBarInfo infoBar;
    public bool materialSelector;
    public GameObject[] objektai;
    public int[] selectedNr;
    public bool selectOn;
    public bool live;
    public Color spalva;

    public static int[] Nr;
    public static bool sel, oneObject, mouseOn, liveOn;
    public static GameObject[] list;
    public static Color[] spalvaDef;
    public static Color spalvaSelected;
    public static GameObject selectedTarget, oldTarget;

    public static int lastSelected, selected, selectedSecond;

    public static bool offOn;



	void Start () {
        sel = selectOn;
        Nr = selectedNr;
        oneObject = materialSelector;
        liveOn = live;
        lastSelected = 0;
        list = objektai;
        DefColorList();
        spalvaSelected = spalva;
	}
	
	void Update () {
        // offOn without selectOn pauses the live search.
        if (offOn && !selectOn) {
            return;
        }
        if (live) {
            SearchList();
        }
	}

    /// <summary>
    /// Material mode stores one default colour for each material of list[0]. Object mode stores the
    /// first material colour of each object, indexed like list.
    /// </summary>
    void DefColorList() {
        if (oneObject) {
            spalvaDef = new Color[list[0].renderer.materials.Length];
            if (spalvaDef.Length > 0) {
                for (int g = 0; g < spalvaDef.Length; g++) {
                    spalvaDef[g] = list[0].renderer.materials[g].color;
                }
            }
        } else {
            spalvaDef = new Color[list.Length];
            if (list.Length > 0) {
                for (int i = 0; i < list.Length; i++) {
                    spalvaDef[i] = list[i].renderer.materials[0].color;
                }
            }
        }
    }

    public static void SearchList() {
        RaycastHit hit;
        if (Physics.Raycast( Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
            mouseOn = true;
            selectedTarget = hit.transform.gameObject;
            // In material mode only a hit on a mesh collider of list[0] counts; it supplies the
            // triangle. Any other hit counts as nothing.
            if (oneObject) {
                if (selectedTarget != list[0] || hit.triangleIndex < 0) {
                    SelectNone();
                    return;
                }
                Mesh met = GetMesh(selectedTarget);
                lastSelected = selected;
                selected = SelectedMaterial(met, hit);
                // Colours change only when the index differs, so hovering over the same part does
                // nothing.
                if (lastSelected != selected) {
                    ChangeMaterialColor(lastSelected, selected);
                }
                return;
            } else {
                SearchObject();
            }
        } else {
            SelectNone();
        }
    }

    /// <summary>
    /// Restores the default colour of the highlighted entry, by material or by object depending on
    /// the mode, and sets selected to -1. Once selected is -1, further calls do nothing.
    /// </summary>
    public static void SelectNone() {
        mouseOn = false;
        if (selected != -1) {
            if (oneObject) {
                list[0].renderer.materials[selected].color = spalvaDef[selected];
            } else {
                list[selected].renderer.material.color = spalvaDef[selected];
            }
            selected = -1;
        }
    }

    /// <summary>
    /// Reads the three vertex indices of the hit triangle and looks for that same triple in every
    /// submesh. The last submesh that contains it wins, and 0 is returned if none matches. For
    /// example, triangleIndex 4 reads triangles[12] to triangles[14].
    /// </summary>
    public static int SelectedMaterial(Mesh m, RaycastHit hit) {
        int found = 0;
        var hitTriangle = new[]
        {  m.triangles[hit.triangleIndex * 3 + 0],  
           m.triangles[hit.triangleIndex * 3 + 1],  
           m.triangles[hit.triangleIndex * 3 + 2]  };
        
        for (int i = 0; i < m.subMeshCount; i++)
        {
            var submesh = m.GetTriangles(i);
            for (int j = 0; j < submesh.Length; j += 3)
            {
                if (submesh[j] == hitTriangle[0] && submesh[j + 1] == hitTriangle[1] && submesh[j + 2] == hitTriangle[2])
                {
                    found=i;
                }
            }
        }
        return found;
    }

    /// <summary>
    /// Checks every list entry against the hit object, and a miss clears the selection.
    /// selectedSecond holds the index after mapping through Nr.
    /// </summary>
    public static void SearchObject() {
        bool hit = false;
        for (int i = 0; i < list.Length; i++) {
            if (selectedTarget==list[i]) {
                lastSelected = selected;
                selected = i;
                selectedSecond = Selected(i);
                if (lastSelected != selected) {
                    ChangeColor(lastSelected, i);
                }
                hit = true;
            }
        }
        if (!hit) {
            SelectNone();
        }
    }

    /// <summary>
    /// With sel set, the index is mapped through Nr when Nr is long enough, e.g. Nr {5, 2} turns
    /// index 1 into 2. An index beyond Nr passes through unchanged.
    /// </summary>
    public static int Selected(int pazymetas) {
       if (sel) {
            if (Nr.Length!=0 && pazymetas<Nr.Length) {
                pazymetas = Nr[pazymetas];
            }
        }
        return pazymetas;
    }

    public static void ChangeMaterialColor(int before, int after) {
        // before is -1 when nothing was highlighted, so there is no colour to restore.
        if (before!=-1) {
            list[0].renderer.materials[before].color = spalvaDef[before];
        }
        list[0].renderer.materials[after].color = spalvaSelected;
    }

    public static void ChangeColor(int before, int after) {
        if (before != -1) {
            list[before].renderer.material.color = spalvaDef[before];
        }
        list[after].renderer.material.color = spalvaSelected;
    }

    /// <summary>
    /// Prefers the shared mesh and falls back to mf.mesh. It returns null when there is no object,
    /// no MeshFilter or no mesh.
    /// </summary>
    static Mesh GetMesh( GameObject go )
    {
        if( go )
        {
            MeshFilter mf = go.GetComponent<MeshFilter>();
            if( mf )
            {
                Mesh m = mf.sharedMesh;
                if( !m )
                    m = mf.mesh;
                if( m )
                    return m;
            }
        }
        return null;
    }
}
