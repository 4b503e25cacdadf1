/*
 * Renders one dialogue line: the text, speaker name, portrait, a continue indicator and up to
 * three choice labels. Init records the portrait's anchor offsets once. Update then re-pins the
 * portrait to those offsets every frame, so its size can change while one edge stays fixed.
 * SetData fills the labels and restarts the typewriter. The choice buttons decode the picked
 * choice and drive DialogueLogic, after raising the same guide event that a normal click raises.
 */
using UnityEngine;

public class DialogueShowCtrl : MonoBehaviour {
    public EmDialogueShowAlignment alignment;
    public UILabel labelWords;
    public UILabel labelSpeakName;
    public UITextureCtrl speakerPhoto;
    public UITexture speakerTexture;

    public TypewriterEffectEx typewriter;
    public GameObject indicator;
    public UIGrid grid;
    public UILabel labelChoiceA;
    public UILabel labelChoiceB;
    public UILabel labelChoiceC;

    /// <summary>
    /// Anchor offsets captured by Init; the left pair is used for left alignment and the right pair
    /// for right alignment.
    /// </summary>
    private int leftTextureLeftOffset;
    private int leftTextureBottomOffset;
    private int rightTextureRightOffset;
    private int rightTextureBottomOffset;

    private bool isInited;

    private DialogueTemplateVO dlgTmpl;

    #region unity
    /// <summary>
    /// Runs from Start or SetData, whichever comes first; isInited keeps the captured offsets from
    /// being replaced by values that Update has since written.
    /// </summary>
    private void Init() {
        if (isInited) {
            return;
        }

        leftTextureLeftOffset = speakerTexture.leftAnchor.absolute;
        leftTextureBottomOffset = speakerTexture.bottomAnchor.absolute;

        rightTextureRightOffset = speakerTexture.rightAnchor.absolute;
        rightTextureBottomOffset = speakerTexture.bottomAnchor.absolute;

        isInited = true;
    }

    private void Start() {
        Init();
    }

    private void Update() {
        int width = speakerTexture.width;
        int height = speakerTexture.height;

        // Left alignment fixes the left and bottom edges and derives the others from the texture
        // size, e.g. offset 20 and width 300 put the right anchor at 320. Each anchor is written
        // only when its value differs.
        if (alignment == EmDialogueShowAlignment.left) {
            if (speakerTexture.leftAnchor.absolute != leftTextureLeftOffset) {
                speakerTexture.leftAnchor.absolute = leftTextureLeftOffset;
            }
            if (speakerTexture.rightAnchor.absolute != width + leftTextureLeftOffset) {
                speakerTexture.rightAnchor.absolute = width + leftTextureLeftOffset;
            }
            if (speakerTexture.bottomAnchor.absolute != leftTextureBottomOffset) {
                speakerTexture.bottomAnchor.absolute = leftTextureBottomOffset;
            }
            if (speakerTexture.topAnchor.absolute != height + leftTextureBottomOffset) {
                speakerTexture.topAnchor.absolute = height + leftTextureBottomOffset;
            }
        } else {
            // Right alignment fixes the right and bottom edges instead, so the left edge moves as
            // the width changes.
            if (speakerTexture.leftAnchor.absolute != rightTextureRightOffset - width) {
                speakerTexture.leftAnchor.absolute = rightTextureRightOffset - width;
            }
            if (speakerTexture.rightAnchor.absolute != rightTextureRightOffset) {
                speakerTexture.rightAnchor.absolute = rightTextureRightOffset;
            }
            if (speakerTexture.bottomAnchor.absolute != rightTextureBottomOffset) {
                speakerTexture.bottomAnchor.absolute = rightTextureBottomOffset;
            }
            if (speakerTexture.topAnchor.absolute != height + rightTextureBottomOffset) {
                speakerTexture.topAnchor.absolute = height + rightTextureBottomOffset;
            }
        }
    }
    #endregion

    #region public method
    public void SetData(DialogueTemplateVO tmpl, bool isLast) {
        if (tmpl == null) {
            return;
        }

        if (!isInited) {
            Init();
        }

        dlgTmpl = tmpl;

        // The previous typewriter run is finished before the text is swapped, and ResetToBeginning
        // afterwards replays the effect on the new line.
        typewriter.Finish();

        labelWords.text = StormLocalization.Get(tmpl.textID);
        labelSpeakName.text = StormLocalization.Get(tmpl.speakerNameID);

        speakerPhoto.SetTexture(tmpl.speakerPhotoID);

        typewriter.ResetToBeginning();

        // The indicator shows when later lines remain, as DialoguePanel passes it.
        indicator.SetActive(isLast);
        
        bool needGridReposition = false;
        labelChoiceA.gameObject.SetActive(tmpl.choiceA > 0);
        labelChoiceB.gameObject.SetActive(tmpl.choiceB > 0);
        labelChoiceC.gameObject.SetActive(tmpl.choiceC > 0);

        if (tmpl.choiceA > 0) {
            labelChoiceA.text = StormLocalization.Get(tmpl.choiceATextID);
            needGridReposition = true;
        }
        if (tmpl.choiceB > 0) {
            labelChoiceB.text = StormLocalization.Get(tmpl.choiceBTextID);
            needGridReposition = true;
        }
        if (tmpl.choiceC > 0) {
            labelChoiceC.text = StormLocalization.Get(tmpl.choiceCTextID);
            needGridReposition = true;
        }

        // The grid is laid out again only when at least one choice is visible.
        if (needGridReposition) {
            grid.Reposition();
        }
    }
    #endregion

    #region view callback
    public void OnChoiceAClicked() {
        DealWithChoice(1);
    }

    public void OnChoiceBClicked() {
        DealWithChoice(2);
    }

    public void OnChoiceCClicked() {
        DealWithChoice(3);
    }

    private void DealWithChoice(int n) {
        if (dlgTmpl == null) {
            return;
        }

        // A choice value packs type and argument as type*10000+arg, e.g. 20015 gives type 2 and
        // argument 15; a choice number other than 1 to 3 leaves both at 0.
        int type = 0;
        int arg = 0;
        if (n == 1) {
            type = dlgTmpl.choiceA / 10000;
            arg = dlgTmpl.choiceA % 10000;
        } else if (n == 2) {
            type = dlgTmpl.choiceB / 10000;
            arg = dlgTmpl.choiceB % 10000;
        } else if (n == 3) {
            type = dlgTmpl.choiceC / 10000;
            arg = dlgTmpl.choiceC % 10000;
        }

        DialogueContentGroup dialogue = DialogueLogic.curDialogue;
        // Raised before acting on the choice, matching a plain click in DialoguePanel.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialogueFinishAWord, dialogue.dialogueID * 10000 + dialogue.curStep);

        // Any other type does nothing beyond the event above.
        switch ((EmDialogueChoiceType)type) {
            case EmDialogueChoiceType.otherDlg:
                //结束当前对话，开始指定对话结束回调
                DialogueLogic.FinishDialogImmediatly(false);
                // playEndCallback is read after FinishDialogImmediatly(false) and then passed to
                // the new dialogue.
                DialogueLogic.PlayDialog(arg, Main.IsInBattle(), DialogueLogic.playEndCallback);
                break;
            case EmDialogueChoiceType.enterWave:
                //结束当前对话，通知战场入口开始战斗
                Main.waveID = arg;
                // waveID is set before the war start message is sent and before the dialogue is
                // finished.
                WarCGMessage.CG_War_Start(0, arg, 1, true);
                DialogueLogic.FinishDialogImmediatly(true);
                break;
            case EmDialogueChoiceType.finishCurDlg:
                //结束当前对话
                DialogueLogic.FinishDialogImmediatly(true);
                break;
        }
    }
    #endregion
}
