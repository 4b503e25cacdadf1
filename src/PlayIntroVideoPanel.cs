/*
 * Runs a small frame-counted state machine for the intro video. After opening it waits two frames,
 * starts playback and idles while playing. Once the player reports the end, it enters the game and
 * closes itself three frames later.
 */
using UnityEngine;


public class PlayIntroVideoPanel : UIPanelCtrlBase
{
    enum EmMyStatus
    {
        none,
        start,
        playing,
        end,
    }

    const int startWaitFrameCount = 2;
    const int endWaitFrameCount = 3;

    int frameCounter;
    EmMyStatus myStatus;

	protected override void _OnOpen(params object[] obj)
	{
        myStatus = EmMyStatus.start;
        frameCounter = 0;
	}

	protected override void _OnClose()
	{
	}

    void Update()
    {
        switch(myStatus)
        {            
            case EmMyStatus.start:
                {
                    ++frameCounter;
                    if(frameCounter >= startWaitFrameCount)
                    {
                        // Status changes to playing before playback starts, so an end callback
                        // fired from inside PlayIntroVideo is not overwritten.
                        ChangeStatus(EmMyStatus.playing);
                        VideoPlayer.PlayIntroVideo(OnVideoPlayEnd);
                    }
                }
                break;

            case EmMyStatus.playing:
                break;

            case EmMyStatus.end:
                {
                    ++frameCounter;
                    if(frameCounter >= endWaitFrameCount)
                    {
                        ChangeStatus(EmMyStatus.none);
                        UIPanelManagerGlobal.GetInstance().ClosePanel("PlayIntroVideoPanel", false);
                    }
                }
                break;
        }
    }

    void ChangeStatus(EmMyStatus newStatus)
    {
        myStatus = newStatus;
        // Each status change restarts the frame count that the start and end states compare
        // against.
        frameCounter = 0;
    }

    void OnVideoPlayEnd()
    {
        ChangeStatus(EmMyStatus.end);

        Main.EnterGame();
    }
}
