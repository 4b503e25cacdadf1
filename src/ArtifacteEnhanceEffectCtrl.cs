/*
 * Drives the enhance button: a click runs one enhance attempt, and holding the button repeats the
 * attempt on a timer until it is released or an attempt fails. Each successful attempt plays a
 * move animation with a particle effect riding on the moving object. The auto-enhance label
 * switches between its start and stop captions with the press state.
 */
using UnityEngine;


public class ArtifacteEnhanceEffectCtrl : MonoBehaviour
{

    public const float CLICK_ThRESHOLD = 0f; //长按后多长时间才开始不断使用物品
    public const float TRIGGER_DURATION = 0.6f; // 长按X秒后，将每隔TRIGGER_DURATION时间，重复使用一次物品
    public const float Accelerator_Speed = 0.03f;
    public const float TRIGGER_DURATION_BOTTOM = 0.3f;

    public MoveToTargetAnimation anima;
    public UIArtifactStrongPanel strengthenPage;
    public UIParticleEffect itemMoveEffect;
    public UILabel lblAutoStrength;

    private bool isItemPressed = false;
    private float pressTime = -1f;//长按时间
    private float preTriggerTime;
    private int slowTime = 0;//不断长按，已触发的次数

    void Start()
    {
        if (lblAutoStrength != null)
        { 
            lblAutoStrength.text = StormLocalization.Get("Artifact_Auto_Enhance");
        }
    }

    void Update()
    {
        // With CLICK_ThRESHOLD at 0, only the TRIGGER_DURATION test limits the rate. Because
        // OnItemPress sets preTriggerTime to the press time, the first automatic attempt comes 0.6
        // s after pressing and then one every 0.6 s.
        if (isItemPressed && UnityEngine.Time.time - pressTime > CLICK_ThRESHOLD && UnityEngine.Time.time - preTriggerTime >= TRIGGER_DURATION)
        {
            slowTime ++;
            //使用物品
            UseItem(true);
            preTriggerTime = UnityEngine.Time.time;
        }
    }

    public void UseItem(bool isAuto = false)
    {
        // The strengthen page's onEnhanceClick decides whether the attempt went ahead; a false
        // result ends any hold so the timer stops retrying.
        if (strengthenPage.onEnhanceClick())
        {
            anima.Play();

            //显示飞行动画
            itemMoveEffect.transform.parent = anima.moveObject;
            itemMoveEffect.transform.localPosition = Vector3.zero;
            itemMoveEffect.gameObject.SetActive(true);
            itemMoveEffect.Play();
        }
        else
        {
            // The break tip is shown only for timer-driven attempts; a failed plain click just
            // ends the hold.
            if (isAuto == true)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Artifact_Strength_Break"), true);
            }
            BreakAdding();
        }
    }

    /// <summary>
    ///  中断长按自动使用
    /// </summary>
    public void BreakAdding()
    {
        isItemPressed = false;
    }

    /// <summary>
    ///  单击按钮
    /// </summary>
    public void OnBtnClicked()
    {
        UseItem();
    }

   
    /// <summary>
    ///  按住按钮 
    /// </summary>
    public void OnItemPress()
    {
        isItemPressed = true;
        if (lblAutoStrength != null)
        {
            lblAutoStrength.text = StormLocalization.Get("Artifact_Stop_Auto_Enhance");
        }

        slowTime = 0;
        pressTime = Time.time;
        preTriggerTime = pressTime;
    }

    /// <summary>
    ///  松开按钮
    /// </summary>
    public void OnItemRelease()
    {
        isItemPressed = false;

        if (lblAutoStrength != null)
        {
            lblAutoStrength.text = StormLocalization.Get("Artifact_Auto_Enhance");
        }
    }
}
