/*
 * Shows a preview of an artifact's next grade and, on close, returns to the panel it was opened
 * from. _OnOpen expects the artifact info at obj[0] and an int origin at obj[1]. The preview model
 * and effect are shown only when a grade template exists for the next grade.
 */
using UnityEngine;


public class PreviewNextArtifactPanel : UIPanelCtrlBase
{
    private enum OpenEnum
    { 
        BaptizePanel = 0,
        StrongPanel = 1,
    }

    /// <summary>
    /// 特效
    /// </summary>
    public UIParticleEffect advanceEffectPreview;

    ArtifactDataInfo defaultOpenArtifact = null;
    int openID = -1;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        defaultOpenArtifact = (ArtifactDataInfo)obj[0];
        openID = (int)obj[1];
        ShowNextArtifact();
    }

    void ShowNextArtifact()
    {
        ArtifactGradeTemplateVO templateVO = StaticDataCenter.GetArtifactGradeTemplateVO(defaultOpenArtifact.artifactBagInfo.artifactGrade + 1);
        if (templateVO != null)
        {
            //模型展示
            DisplayModelManager.ShowBackground(9);
            DisplayModelManager.ShowModel(defaultOpenArtifact.GetNextModelID());

            if (advanceEffectPreview != null)
            {
                advanceEffectPreview.Play();
            }
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // Origin 0 reopens the baptize panel and 1 the strengthen and advance panel, matching
        // OpenEnum; other values open nothing. openID is then reset so a repeated close does not
        // reopen anything.
        if (openID == 0)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePanel", defaultOpenArtifact);
        }
        else if (openID == 1)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", defaultOpenArtifact);
        }
        openID = -1;
    }
}
