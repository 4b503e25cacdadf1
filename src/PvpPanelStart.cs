/*
 * Runs the VS intro. UpdateAnim is polled each frame. Its first call restarts both side tweens.
 * After that, it counts vsTimer down and returns true on the frame the timer reaches zero. vsTimer
 * becomes positive only when PlayVs is called, so the intro ends VS_EFFECT_TIME seconds after
 * PlayVs. Init resets both flags for a new battle.
 */
using UnityEngine;

public class PvpPanelStart : MonoBehaviour
{
    public const float VS_EFFECT_TIME = 1.2f;

    public UITweener transLeft;
    public UITweener transRight;
    public GameObject goVS;
    public PvpPanelStartInfo leftInfo;
    public PvpPanelStartInfo rightInfo;

    private float vsTimer;
    private bool playFly = true;

    public bool UpdateAnim()
    {
        if (playFly)
        {
            playFly = false;
            Fly();
        }
        else if (vsTimer > 0)
        {
            vsTimer -= Time.deltaTime;
            if (vsTimer <= 0)
            {
                // Returned once. The timer is then at or below zero, so later calls return false.
                return true;
            }
        }

        return false;
    }

    public void PlayVs()
    {
        vsTimer = VS_EFFECT_TIME;
        goVS.SetActive(true);
    }

    public void Init()
    {
        vsTimer = 0;
        playFly = true;
        gameObject.SetActive(true);
        goVS.SetActive(false);

        leftInfo.Init(PvpDataCenter.leftInfo);
        rightInfo.Init(PvpDataCenter.rightInfo);
    }

    private void Fly()
    {
        transLeft.ResetToBeginning();
        transLeft.enabled = true;
        transRight.ResetToBeginning();
        transRight.enabled = true;
    }
    
    public void HidePanel()
    {
        gameObject.SetActive(false);
    }
}
