/*
 * Acts as one grid cell for recruit results. It shows either a hero card or a fragment card,
 * depending on the exact runtime type of its data. It can play back and front particle effects.
 * Once ShowRotate arms it, Update spins the cell and then calls parentPanel.HideNormalHero when
 * the spin ends.
 */
using UnityEngine;

public class UIRecruitPreviewItem : UISuperGridItemCtrl
{
    public HeroData  heroData;
    public HeroDebrisData heroFragData;
    public UIRecruitResultPanel parentPanel;
    public UIRecruitResultFragment fragment;
    public UIRecruitResultHero hero;
    public UIParticleEffect backEffect;
    public UIParticleEffect frontEffect;

    float curRotatation = 0f;
    bool rotateFlag = false;
    //总共需要翻转的角度
    float totalRotation = 2*360f;
    //每一次 update需要旋转的角度，不是帧率
    float rotateSpeed = 2*3*10f;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.SetData(data.mDataBase);
    }

    public void SetData(object data, bool isShowTexture = false)
    {
        // The types are compared exactly, so a subclass or any other type leaves both child cards
        // in whatever state they already had.
        if (data.GetType() == typeof(HeroData))
        {
            hero.gameObject.SetActive(true);
            fragment.gameObject.SetActive(false);

            heroData = data as HeroData;
            hero.SetData(heroData, true);
        }
        else if (data.GetType() == typeof(HeroDebrisData))
        {
            hero.gameObject.SetActive(false);
            fragment.gameObject.SetActive(true);

            heroFragData = data as HeroDebrisData;
            fragment.SetData(heroFragData, isShowTexture);
        }
    }

    /// <summary>
    /// Arms a new spin from zero. The default of 2*360 matches the field's starting value.
    /// </summary>
    public void ShowRotate(float totalRotation = 2*360)
    {
        this.rotateFlag = true;
        this.curRotatation = 0;
        this.totalRotation = totalRotation;
    }

    public void PlayBackEffect()
    {
        backEffect.gameObject.SetActive(true);
        backEffect.Play();
    }

    public void PlayFrontEffect()
    {
        frontEffect.gameObject.SetActive(true);
        frontEffect.Play();

        // HideFrontEffect is found by name after two seconds. The back effect is never hidden
        // here.
        Invoke("HideFrontEffect", 2f);
    }

    void HideFrontEffect()
    {
        frontEffect.gameObject.SetActive(false);
    }

    void Update()
    {
        // With no parentPanel, the cell never rotates and rotateFlag stays set.
        if (parentPanel != null && rotateFlag)
        {
            if (curRotatation < totalRotation)
            {
                // Each Update adds rotateSpeed, which is 60 degrees. For the default 720 degrees,
                // twelve updates reach 720, and the thirteenth clears the flag and calls
                // HideNormalHero. A total that is not a multiple of 60 overshoots, so 100 ends at
                // 120.
                curRotatation += rotateSpeed;
                this.transform.Rotate(Vector3.forward, rotateSpeed);
            } else if (rotateFlag)
            {
                rotateFlag = false;
                parentPanel.HideNormalHero();
            }
        }
    }
}
