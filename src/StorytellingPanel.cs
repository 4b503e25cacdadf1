/*
 * Shows a story text with a typewriter effect, optionally after a background fade, and ignores
 * clicks until the background step finishes. After that, the first click completes the typing, and
 * the next one starts the first battle if the beginners' guide is not finished.
 */
using UnityEngine;

public class StorytellingPanel : UIPanelCtrlBase
{
    public UILabel labelText;
    public TypewriterEffect typeEffect;
    public TweenAlpha bgTweener;
    public GameObject closeTip;

    private bool isBgTweenFinished = false;

	protected override void _OnOpen(params object[] obj)
	{
        labelText.gameObject.SetActive(false);

		// obj[0] must be a string; obj[1] is an optional bool that turns on the background tween.
		labelText.text = (string)obj[0];
        bool hasAnimation = false;
        if (obj.Length >= 2)
        {
            hasAnimation = (bool)obj[1];
        }

        if (hasAnimation)
        {
            bgTweener.ResetToBeginning();
            bgTweener.PlayForward();
            closeTip.SetActive(false);

            isBgTweenFinished = false;
        }
        else
        {
            // Without animation the finished handler runs at once, revealing the text and close
            // tip immediately.
            OnBgTweenerFinished();
        }
	}

	protected override void _OnClose()
	{
	}

    public void OnBgTweenerFinished()
    {
        closeTip.SetActive(true);
        labelText.gameObject.SetActive(true);
        typeEffect.ResetToBeginning();

        isBgTweenFinished = true;
    }

    public void OnClick()
    {
        if (!isBgTweenFinished)
	    {
		    return;
	    }
        
        if (typeEffect.isActive)
        {
            typeEffect.Finish();
        }
        else
        {
	        if (!BeginnersGuideLogic.IsFinished())
            {
		        BattleFieldDataCenter.StartFirstBattle();
                CloseClick();
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.GamePrologueFinished);
	        }
            else
            {
                Debug.LogWarning("StoryTellingPanel.OnClick: unhandled");
	        }
        }
    }
}
