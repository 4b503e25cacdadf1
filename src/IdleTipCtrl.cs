/*
 * Shows the tip object once autoTipTime seconds pass without a left mouse button release; the next
 * release hides it and restarts the count.
 */
using UnityEngine;

public class IdleTipCtrl : MonoBehaviour
{

    public GameObject tipCtrl;

    public float autoTipTime = 10f;

    private float preOperateTime;

    private bool isTipShowed;

    void Start()
    {
        tipCtrl.SetActive(false);
        preOperateTime = Time.time;
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (isTipShowed)
            {
                tipCtrl.SetActive(false);
            }
            preOperateTime = Time.time;
            isTipShowed = false;
        }
       
        // The isTipShowed check keeps ShowTip from running again on every frame after the delay.
        if (!isTipShowed && Time.time-preOperateTime >= autoTipTime)
        {
            ShowTip();
        }
       
    }

    void ShowTip()
    {
        isTipShowed = true;
        tipCtrl.gameObject.SetActive(true);
    }

}
