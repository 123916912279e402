using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches UI between mobile and desktop layouts and starts scene loads.
/// </summary>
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
        // scale and layout switching are exclusive; scale wins when both are set.
        if (scale) {
            if (canvasScaler.Length > 0) {
                if (UiControl.mobile) {
                    ChangeSize();
                }
            }
        } else if (desktop.Length > 0 && mobile.Length > 0) {
            UpdateOfOnMeniu();
        }
        // On desktop returns early, keeping the listed objects.
        if (destroy) {
            if (!UiControl.mobile) {
                return;
            }
            foreach (GameObject del in mobileDestroy)
            {
                Destroy(del);
            }
            // Cleared so destroyed references are not used again.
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
        // Each Vector2 holds x as the mobile number and y as the scene index, e.g. (1, 3) loads
        // scene 3 with mobile 1.
        if (nr>loadScene.Length-1) {
            return;
        }
        int mobileNr = (int)loadScene[nr].x;
        int scene = (int)loadScene[nr].y;
        UiLoader.loadLevel(scene, mobileNr);
    }

    public void loadLevel(){
        // startScena[0] is the mobile number, startScena[1] the scene.
        UiLoader.loadLevel(startScena[1], startScena[0]);
    }
}
