/*
 * Draws one material slot of the combine panel. It holds a soul icon, a gray mask for a missing
 * copy, and the animation that flies the icon toward the result.
 */
using UnityEngine;

public class CompoundBeastStuffCtrl : MonoBehaviour
{
    public UIIconCtrl soulIcon;
    public GameObject grayMask;
    public MoveToTargetAnimation moveToTargetAnimation;
    public UIParticleEffect compoundEffect;

    [HideInInspector]
    public bool isEmpty;

    /// <summary>
    /// A null template blanks the slot without the gray mask. isEmpty is still stored, and
    /// CompoundBeastSoulPanel reads it on click.
    /// </summary>
    public void SetData(FlagTemplateVO tmpl, bool _isEmpty)
    {
        isEmpty = _isEmpty;
        if (tmpl == null)
        {
            grayMask.SetActive(false);
            soulIcon.SetNone();
            soulIcon.userDataArray = null;
        }
        else
        {
            grayMask.SetActive(_isEmpty);
            soulIcon.SetInfo(null, tmpl.flagLv, tmpl.picture, tmpl.grade, 0, null, false, false,-1);
            soulIcon.userDataArray = new object[] { tmpl.ID };
        }
    }

    public void PlayAnimation()
    {
        // The flying sprite copies the slot icon's atlas and sprite so the moving image matches.
        UISprite sprite = moveToTargetAnimation.GetComponent<UISprite>();
        sprite.atlas = soulIcon.iconImg.uiSprite.atlas;
        sprite.spriteName = soulIcon.iconImg.uiSprite.spriteName;
        moveToTargetAnimation.gameObject.SetActive(true);
        moveToTargetAnimation.Play();

        compoundEffect.Play();
    }
}
