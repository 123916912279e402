/*
 * Places this object between start and end, at a fraction of the way along, in edit mode too. It
 * scales the object, a text transform and a line's width with the distance between the two points.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UiCameraFolow : MonoBehaviour {

    public Transform tekstas;
    public RectTransform linijosStoris;
    public Transform start;
    public Transform end;
    public float distance = 0.12f;
    public float scaleFactor = 2f;
    public float tekstasScaleFactor = 0.2f;
    public float basicTekstas = 0.2f;
    public float storisFactor = 0.2f;
    public float storisBasic = 2f;
    private float atstumas;
	
	// Update is called once per frame
	void LateUpdate () {

        if (!start || !end) return;

        // distance is a fraction of the way from start to end: the default 0.12 puts it near
        // start.
        transform.position = Vector3.Lerp(start.position, end.position, distance);

        atstumas = Vector3.Distance(start.position, end.position);

        // Under 0.1 units of separation, positioning still runs but all scaling is skipped.
        if (atstumas < 0.1) return;

        float s = atstumas * scaleFactor;
        transform.localScale = new Vector3(s, s, s);

        if (!tekstas) return;

        // Example: 300 units apart with factor 0.2 gives 0.2 + 300*0.2/150 = 0.6.
        s = basicTekstas + (atstumas * tekstasScaleFactor / 150);
        tekstas.localScale = new Vector3(s, s, s);

        if (!linijosStoris) return;

        s = storisBasic + (atstumas * storisFactor / 100);
        SetWidth(linijosStoris, s);

    }

    private void SetWidth(RectTransform trans, float newSize) {
        SetSize(trans, new Vector2(newSize, trans.rect.size.y));
    }

    /// <summary>
    /// Splits the size change between offsetMin and offsetMax by the pivot, so the rect grows
    /// around its pivot.
    /// </summary>
    private void SetSize(RectTransform trans, Vector2 newSize) {
        Vector2 oldSize = trans.rect.size;
        Vector2 deltaSize = newSize - oldSize;
        trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
        trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
    }
}
