/*
 * Shows a spinning indicator only after the panel has been enabled for one real-time second, so
 * loads shorter than that never show it.
 */
using UnityEngine;

public class LoadingFlowerPanel : UIPanelCtrlBase
{
    public const float FlowerShowDelayTime = 1.0f;

    public bool showLoadingFlower = false;
    public float panelOpenTime = 0;

    public Transform flower;

    void OnEnable()
    {
        panelOpenTime = Time.realtimeSinceStartup + FlowerShowDelayTime;
        showLoadingFlower = false;
        flower.gameObject.SetActive(false);
    }

    void Update()
    {
        if(showLoadingFlower)
        {
            // Rotates 3 degrees per frame around z, so spin speed follows the frame rate.
            flower.Rotate(0, 0, -3);
        }
        else
        {
            if(panelOpenTime < Time.realtimeSinceStartup)
            {
                showLoadingFlower = true;
                flower.gameObject.SetActive(true);
            }
        }
    }
}
