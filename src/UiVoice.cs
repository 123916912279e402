using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles mute and shows voice buttons only in scenes where a clip exists.
/// </summary>
public class UiVoice : MonoBehaviour {
    public Sprite voiceOn, voiceOff;
    public Image[] voiceButtons;
    int levelLoaded = -1;

	void UpdateButonVoice () {
        foreach (Image voicet in voiceButtons)
        {
            Sprite voiceS = voiceOn;
            if (UiControl.voiceMute) {
                voiceS = voiceOff;
            }
            voicet.sprite = voiceS;
	    }
    }

    void Start() {
        UpdateButonVoice();
    }

    public void offOnVoice() {
        UiControl.voiceMute = !UiControl.voiceMute;
        UpdateButonVoice();
    }

    void Update() {
        UpdateVoiceButton();
    }

    public void UpdateVoiceButton() {
        // Checks every frame until a clip appears in a new level; after that the level is cached
        // and checks stop until another level is loaded.
        if (levelLoaded == Application.loadedLevel) {
            return;
        }
        bool state = false;
        if (UiControl.voice != null) {
            state = true;
        }
        foreach (Image voicet in voiceButtons) {
            voicet.gameObject.transform.parent.gameObject.SetActive(state);
        }
        levelLoaded = state ? Application.loadedLevel : -1;
    }
}
