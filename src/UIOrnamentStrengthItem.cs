/*
 * Shows one material slot of the strengthen view, either empty with an add icon or holding an
 * ornament with its level and refine level. Add and delete clicks go to the handler GameObject by
 * SendMessage. PlayItemStrengthEffect runs the slot's effect and, after DelayAniPlayTime, the
 * fly-to-target animation.
 */
using UnityEngine;


public class UIOrnamentStrengthItem : MonoBehaviour
{
    /// <summary>
    /// Seconds between the strengthen effect and the move animation.
    /// </summary>
    public const float DelayAniPlayTime = 0.5f;

    public UIIconCtrl suipianImg;
    public GameObject addSuiPianImg;
    public GameObject deleteSuiPianImg;
    public UILabel lblEnhanceLev;
    public UILabel lblStarLev;

    public OrnamentDataInfo ornamentData;
    private GameObject handler;

    public MoveToTargetAnimation moveToTargetAni;
    public UIParticleEffect strengthEffect;
    public UIParticleEffect itemMoveEffect;

    private UISprite moveImg;
    // Use this for initialization
    private void Start ()
    {
        // Caches the first UISprite under the animation, inactive ones included, as the flying
        // image.
        UISprite[] array = moveToTargetAni.GetComponentsInChildren<UISprite>(true);
        if (array != null && array.Length > 0)
        {
            moveImg = array[0];
        }
    }

    public void PlayItemStrengthEffect()
    {
        if (ornamentData == null)
        {
            return;
        }
        if (strengthEffect != null)
        {
            strengthEffect.Play();
        }
        moveToTargetAni.gameObject.SetActive(false);
        // Invoke calls the method by name, so PlayItemStrengthAnimation must keep that name.
        Invoke("PlayItemStrengthAnimation", DelayAniPlayTime);
    }

    private void PlayItemStrengthAnimation()
    {
        if (moveToTargetAni.target != null && moveToTargetAni.moveObject != null)
        {
            moveToTargetAni.gameObject.SetActive(true);
            moveToTargetAni.Play();
            // The move effect is parented to the moving object and zeroed so that it travels with
            // it.
            itemMoveEffect.transform.parent = moveToTargetAni.moveObject;
            itemMoveEffect.transform.localPosition = Vector3.zero;
            itemMoveEffect.gameObject.SetActive(true);
            itemMoveEffect.Play();
        }
    }


    public void SetBaseData(OrnamentDataInfo ornament, GameObject Handler)
    {
        ornamentData = ornament;
        handler = Handler;

        lblEnhanceLev.gameObject.SetActive(ornament != null);
        lblStarLev.gameObject.SetActive(ornament != null);
        if (ornament == null)
        {
            suipianImg.SetNone();
            addSuiPianImg.SetActive(true);
            deleteSuiPianImg.SetActive(false);
            suipianImg.qualityBg.gameObject.SetActive(false);
        }
        else
        {
            suipianImg.qualityBg.gameObject.SetActive(true);
            suipianImg.SetOrnamentWithOutName(ornament);
            lblEnhanceLev.text = string.Format("Lv.{0}", ornament.OrnamentBagInfo.lv);
            lblStarLev.text = ornament.OrnamentBagInfo.refinelv.ToString();
            addSuiPianImg.SetActive(false);
            deleteSuiPianImg.SetActive(true);

            // The flying sprite copies the slot icon's atlas and sprite name; if SetBaseData runs
            // before Start has cached moveImg, this copy is skipped.
            if (moveImg != null && suipianImg.iconImg != null && suipianImg.iconImg.uiSprite != null)
            {
                moveImg.atlas = suipianImg.iconImg.uiSprite.atlas;
                moveImg.spriteName = suipianImg.iconImg.uiSprite.spriteName;
            }
        }
    }

    public void OnOpenOrnamentListClicked()
    {
        // Needs SetBaseData to have set handler. This SendMessage requires a receiver, so Unity
        // logs an error if the handler has no such method.
        handler.SendMessage("OnOpenOrnamentListClicked", this);
    }

    public void OnDeleteOrnamentClicked()
    {
        // Empty slots send no delete message.
        if (ornamentData != null)
        {
            handler.SendMessage("OnDeleteOrnamentClicked", this);
        }
    }
}
