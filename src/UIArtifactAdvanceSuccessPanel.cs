/*
 * Plays the artifact grade-up sequence and then shows the level-up dialog. ArtifactGradeUped fills
 * the dialog while hidden, resolves the old and new model IDs and starts the sequence. Update then
 * advances a small step machine each time the current interval passes: the old model shows, the
 * effect plays after 1 s, the new model appears 0.3 s later, and the dialog opens 1 s after that.
 * Closing the panel resets the step so the timer stops.
 */
using UnityEngine;

public class UIArtifactAdvanceSuccessPanel : UIPanelCtrlBase
{
    /// <summary>
    /// 模型切换之前切换到特效之前花的时间
    /// </summary>
    public const float PRE_MODEL_CHANGE_PRE_EFFECT_INTERVAL = 1f;
    /// <summary>
    /// 前置特效结束切换到后置模型所花的时间
    /// </summary>
    public const float PRE_EFFECT_CHANGE_AFTER_MODEL_INTERVAL = 0.3f;
    /// <summary>
    /// 后置模型切换到后置特效花的时间
    /// </summary>
    public const float AFTER_MODEL_CHANGE_AFTER_EFFECT_INTERVAL = 1f;
    /// <summary>
    /// 后置特效结束展现对话框的切换花的时间
    /// </summary>
    public const float AFTER_EFFECT_CHANGE_NONE_INTERVAL = 1f;
    /// <summary>
    /// 播放完毕状态
    /// </summary>
    public const int STEP_NONE = 0;
    /// <summary>
    /// 播放前置模型状态
    /// </summary>
    public const int STEP_SHOW_PRE_MODEL = 1;
    /// <summary>
    /// 播放前置特效状态
    /// </summary>
    public const int STEP_SHOW_PRE_EFFECT = 2;
    /// <summary>
    /// 播放后置模型状态
    /// </summary>
    public const int STEP_SHOW_AFTER_MODEL = 3;
    /// <summary>
    /// 播放后置特效状态
    /// </summary>
    public const int STEP_SHOW_AFTER_EFFECT = 4;

    float currentTime = 0; // 当前播放步骤开始的系统时间
    float changeInterval = 0; // 自动切换到下一步的等待时间
    /// <summary>
    /// currentStep holds the next step to run, not the one being shown; STEP_NONE stops Update from
    /// doing anything.
    /// </summary>
    float currentStep = STEP_NONE; // 当前播放步骤

    public ArtifactUpLevelSucessDlg upLevelSucessDlg;
    public UIParticleEffect upgradeEffect;

    int oldArtifactModelID = 0;
    int newArtifactModelID = 0;

    void Update()
    {
        // currentTime is reset before each step, so every interval counts from the previous step.
        if (currentStep != STEP_NONE && Time.time - currentTime > changeInterval)
        {
            currentTime = Time.time;
            if (currentStep == STEP_SHOW_PRE_EFFECT)
                ShowOldEffect();
            else if (currentStep == STEP_SHOW_AFTER_MODEL)
                ShowNewModel();
            else if (currentStep == STEP_SHOW_AFTER_EFFECT)
                ShowUpGradeEffect();
        }
    }

    public void ArtifactGradeUped(ArtifactData oldData, ArtifactData newData)
    {
        // The dialog is hidden and filled up front so it appears already populated at the end of
        // the sequence.
        upLevelSucessDlg.gameObject.SetActive(false);
        upLevelSucessDlg.SetData(oldData, newData);


        ArtifactTemplateVO oldTempVO = ArtifactTemplateVODataCenter.GetTemplateVO(oldData.artifactId);

        ArtifactTemplateVO newTempVO = ArtifactTemplateVODataCenter.GetTemplateVO(newData.artifactId);

        oldArtifactModelID = GetModelID(oldTempVO, oldData.artifactGrade);

        newArtifactModelID = GetModelID(newTempVO, newData.artifactGrade);

        ShowOldModel();
    }

    public void ShowOldModel()
    {
        currentTime = Time.time;
        changeInterval = PRE_MODEL_CHANGE_PRE_EFFECT_INTERVAL;
        currentStep = STEP_SHOW_PRE_EFFECT;
        //播放旧模型
        DisplayModelManager.ShowModel(oldArtifactModelID);
    }

    public void ShowOldEffect()
    {
        changeInterval = PRE_EFFECT_CHANGE_AFTER_MODEL_INTERVAL;
        currentStep = STEP_SHOW_AFTER_MODEL;
        //播放特效
        upgradeEffect.Play();
    }

    public void ShowNewModel()
    {
        changeInterval = AFTER_MODEL_CHANGE_AFTER_EFFECT_INTERVAL;
        currentStep = STEP_SHOW_AFTER_EFFECT;
        //播放新模型
        DisplayModelManager.ShowModel(newArtifactModelID);
    }

    public void ShowUpGradeEffect()
    {
        changeInterval = AFTER_EFFECT_CHANGE_NONE_INTERVAL;
        // Setting STEP_NONE here ends the sequence, so Update runs no further step after the
        // dialog shows.
        currentStep = STEP_NONE;

        upLevelSucessDlg.gameObject.SetActive(true);
    }

    /// <summary>
    /// 获取品阶对应的模型ID
    /// </summary>
    public int GetModelID(ArtifactTemplateVO artifactTemp, int artifactGrade)
    {
        // Grades from basicgrade to basicgrade + 3 map to artifactModel1 through artifactModel4;
        // e.g. basicgrade 2 and grade 4 give artifactModel3. Any other grade returns 0.
        if (artifactGrade == artifactTemp.basicgrade)
        {
            return artifactTemp.artifactModel1;
        }
        if (artifactGrade == artifactTemp.basicgrade + 1)
        {
            return artifactTemp.artifactModel2;
        }
        if (artifactGrade == artifactTemp.basicgrade + 2)
        {
            return artifactTemp.artifactModel3;
        }
        if (artifactGrade == artifactTemp.basicgrade + 3)
        {
            return artifactTemp.artifactModel4;
        }
        return 0;
    }

    protected override void _OnOpen(params object[] obj)
    {
        // Only a call with exactly two arguments, old data then new data, starts the sequence.
        if (obj != null && obj.Length == 2)
        {
            ArtifactGradeUped((ArtifactData)obj[0], (ArtifactData)obj[1]);
        }
    }

    protected override void _OnClose()
    {
        currentStep = STEP_NONE;
    }
}
