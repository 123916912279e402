/*
 * Adapts the UI to UiControl.mobile at Start. With scale set, a mobile device switches every
 * CanvasScaler to scale with screen size. Otherwise, when both lists have entries, the desktop and
 * mobile objects are registered with UiControl. With destroy set, the objects in mobileDestroy are
 * destroyed on mobile. Button handlers set the shared selection and load scenes through UiLoader.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobileOrDesktop : MonoBehaviour {
    public bool scale;

    public GameObject[] desktop;
    public GameObject[] mobile;

    public bool destroy;
    public GameObject[] mobileDestroy;

    public CanvasScaler[] canvasScaler;

    public int[] startScena = new int[2];
    public Vector2[] loadScene = new Vector2[1];

    void Start () {
        if (scale) {
            if (canvasScaler.Length > 0) {
                if (UiControl.mobile) {
                    ChangeSize();
                }
            }
        } else if (desktop.Length > 0 && mobile.Length > 0) {
            UpdateOfOnMeniu();
        }
        if (destroy) {
            if (!UiControl.mobile) {
                return;
            }
            foreach (GameObject del in mobileDestroy)
            {
                Destroy(del);
            }
            // The array is emptied after destroying, so it holds no destroyed references.
            mobileDestroy = new GameObject[0];
        }
    }

    void ChangeSize() {
        foreach (CanvasScaler scal in canvasScaler)
        {
            scal.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        }
    }

    void UpdateOfOnMeniu() {
        foreach (GameObject dest in desktop)
        {
            if (dest) {
                UiControl.setDesktop(dest);
	        }
        }
        foreach (GameObject mobil in mobile)
        {
            if (mobil) {
                UiControl.setMobile(mobil);
	        }
        }
    }

    public void UiSlectedState(int nr) {
        UiControl.selected = nr;
    }

    public void LoadScene(int nr) {
        // Each Vector2 holds x as the menu and y as the level, e.g. (1, 3) loads level 3 of
        // menu 1.
        if (nr>loadScene.Length-1) {
            // An index past the end of loadScene is ignored.
            return;
        }
        // The cast drops fractions, so (1.7, 3.2) loads level 3 of menu 1.
        int meniu = (int)loadScene[nr].x;
        int level = (int)loadScene[nr].y;
        UiLoader.loadLevel(level, meniu);
    }

    public void loadLevel(){
        // startScena[0] is the menu, startScena[1] the level.
        UiLoader.loadLevel(startScena[1], startScena[0]);
    }
}
