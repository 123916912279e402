/*
 * While uiSelected is set, copies the shared UiControl.selected into the animator's integer
 * parameter, only when it changed.
 */
using UnityEngine;

public class UiAnimState : MonoBehaviour
{
    public Animator animacija;
    public bool uiSelected;
    /// <summary>
    /// Starts at 0, so a selection of 0 is not sent until another value was.
    /// </summary>
    private int state = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (uiSelected)
        {
            UiSelected();
        }
    }

    private void UiSelected()
    {
        if (state == UiControl.selected)
        {
            return;
        }
        state = UiControl.selected;
        animacija.SetInteger("veiksmas", state);
    }

    void Set9() {
        animacija.SetInteger("veiksmas", 9);
    }
}
