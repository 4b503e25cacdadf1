/*
 * Opens one bubble dialogue panel call for each template of the given battle wave, but only on the
 * StartBattle event. The matching templates are cached in static state, so the template table is
 * scanned again only when the wave ID changes. StopAll closes the panel.
 */
using System.Collections.Generic;

public static class BubbleDialogueLogic
{
    static List<BubbleDialogueTemplateVO> preparedDlgList = new List<BubbleDialogueTemplateVO>();
    static int preparedWaveId = 0;

    public static void TryOpenDialogue(EmBubbleDlgOpenEvent e, int waveID)
    {
        if (preparedWaveId != waveID)
        {
            preparedDlgList.Clear();
            foreach (BubbleDialogueTemplateVO tmpl in BubbleDialogueTemplateVODataCenter.instance.array)
            {
                // The scan stops at the first template with a higher wave, so it depends on the
                // template array being ordered by wave.
                if (tmpl.wave > waveID)
                {
                    break;
                }
                if (tmpl.wave == waveID)
                {
                    preparedDlgList.Add(tmpl);
                }
            }
            preparedWaveId = waveID;
        }

        if (e == EmBubbleDlgOpenEvent.StartBattle)
        {
            for (int i = 0; i < preparedDlgList.Count; ++i)
            {
                BubbleDialogueTemplateVO tmpl = preparedDlgList[i];
                UIPanelManagerBattle.GetInstance().OpenPanel("BubbleDialoguePanel", tmpl);
            }
        }
    }

    public static void StopAll()
    {
        UIPanelManagerBattle.GetInstance().ClosePanel("BubbleDialoguePanel");
    }
}
