/*
 * Shows a battle tip for the current wave as a modal overlay. ShowTutorial fills the text and
 * picture from the wave's template, activates the overlay and pauses the game. OnClick releases
 * the picture, hides the overlay and resumes the game.
 */
using UnityEngine;

public class BattleTutorialCtrl : MonoBehaviour {
    public UILabel tipText;
    public UITextureCtrl tipTexture;

    public void ShowTutorial() {
        BattleTipsTemplateVO vo = BattleTipsTemplateVODataCenter.GetTemplateVO(Main.waveID, false);
        if (vo == null) {
            return;
        }
        tipText.text = StormLocalization.Get(vo.tipsID);
        if (tipTexture != null) {
            tipTexture.SetTexture(vo.pictureID);
        }

        this.gameObject.SetActive(true);
        Main.Pause();
    }

    public void OnClick() {
        tipTexture.ReleaseTexture();
        this.gameObject.SetActive(false);
        Main.Resume();
    }

    public void Pause() {
        this.gameObject.SetActive(false);
    }

    public void Resume() {
        ShowTutorial();
    }
}
