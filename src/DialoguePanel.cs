/*
 * Shows the current line of DialogueLogic.curDialogue on either the left or the right
 * DialogueShowCtrl, chosen by the line's position setting. Clicking the words advances
 * curContentIndex. Stepping past lastContentIndex closes the panel, resumes the game if SetData
 * paused it, and reports the end to DialogueLogic. Lines that have choices are not advanced here;
 * their choice buttons handle them.
 */
using UnityEngine;

public class DialoguePanel : UIPanelCtrlBase {
    public DialogueShowCtrl leftVersion;
    public DialogueShowCtrl rightVersion;

    private bool haschoices;

    #region interface
    protected override void _OnOpen(params object[] obj) {
        if (DialogueLogic.curDialogue == null) {
            Debug.LogError("there is no dialogue to show");
            return;
        }
        
        SetData(DialogueLogic.curDialogue);
    }

    protected override void _OnClose() {
        if (leftVersion != null) {
            leftVersion.gameObject.SetActive(false);
        }
        if (rightVersion != null) {
            rightVersion.gameObject.SetActive(false);
        }
    }
    #endregion

    #region public method
    private void SetData(DialogueContentGroup dialogue) {
        DialogueTemplateVO tmpl = DialogueLogic.GetDialogueTemplateVOByIndex(dialogue.curContentIndex);
        if (tmpl == null) {
            return;
        }

        // Pause is called for every line shown, while OnWordsClicked resumes only once, after the
        // last line.
        if (DialogueLogic.pauseGame) {
            Main.Pause();
        }

        if (tmpl.position == (int)FengBao.Static.EmDialogueShowAlignment.left) {
            // The second argument is true while later lines remain.
            leftVersion.SetData(tmpl, dialogue.curContentIndex != dialogue.lastContentIndex);
            leftVersion.gameObject.SetActive(true);

            rightVersion.gameObject.SetActive(false);
        } else {
            rightVersion.SetData(tmpl, dialogue.curContentIndex != dialogue.lastContentIndex);
            leftVersion.gameObject.SetActive(false);

            rightVersion.gameObject.SetActive(true);
        }

        haschoices = tmpl.choiceA > 0 || tmpl.choiceB > 0 || tmpl.choiceC > 0;
    }
    #endregion

    #region view callback
    public void OnWordsClicked() {
        DialogueContentGroup dialogue = DialogueLogic.curDialogue;
        if (dialogue == null) {
            return;
        }

        // A line that has choices ignores clicks on its words.
        if (haschoices) {
            return;
        }

        // The event argument packs dialogue and step, e.g. dialogue 12 at step 3 gives 120003.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialogueFinishAWord, dialogue.dialogueID * 10000 + dialogue.curStep);

        dialogue.curContentIndex++;
        if (dialogue.curContentIndex > dialogue.lastContentIndex) {
            CloseClick();

            if (DialogueLogic.pauseGame) {
                Main.Resume();
            }

            DialogueLogic.PlayEnd(true);
        } else {
            SetData(dialogue);
        }
    }
    #endregion
}
