/*
 * Shows a hero portrait made of optional parts (icon or photo, quality background, type icon,
 * name, star sprite or star row, power), and any part left null is skipped. The SetPortrait
 * overloads narrow from hero ID to template to picture ID and all end in the four-argument form,
 * which also records the hero type for OnTypeClick and clears the grey tint. Clicks are forwarded
 * through SendMessage to a configurable receiver. Presses and drags are passed to an outer scroll
 * view, so dragging on the portrait scrolls the list.
 */
using UnityEngine;

public class HeroPortraitCtrl : MonoBehaviour 
{
	public UIImageCtrl heroIcon;
    public UITextureCtrl heroPhoto;
	public UISprite bgImage;
	public UISprite heroType;
	public UILabel heroName;
	public HeroStarQualityCtrl starsCtrl;
	public UISprite heroStars;
	public UILabel heroPower;
	
	public GameObject	msgReceiver;
	public string		functionName = string.Empty;
	public HeroData heroData;
	public object[] userData;

	/// <summary>
	/// Both tables are indexed directly by star count, so counts from 1 to 5 are valid. The
	/// three-star table repeats its three-star art for counts above 3.
	/// </summary>
	private static string[] imageNamesFiveStar = {
		"one_05","one_05","two_05","three_05","four_05","five_05"
	};

	private static string[] imageNamesThreeStar = {
		"one_03","one_03","two_03", "three_03","three_03","three_03"
	};

    public UIScrollView topScrollView;

	/// <summary>
	/// Shows the grade-0 background and hides the other parts. heroPhoto and starsCtrl are left as
	/// they are.
	/// </summary>
	public void SetDefault()
	{
		if(bgImage != null)
		{
			bgImage.gameObject.SetActive(true);
			bgImage.spriteName = MUtils.GetQualityBgName(0);
		}	
		
		if(heroType != null)	
			heroType.gameObject.SetActive(false);
		
		if(heroIcon != null)	
			heroIcon.gameObject.SetActive(false);
		
		if(heroName != null)	
			heroName.gameObject.SetActive(false);
		
		if(heroStars != null)	
			heroStars.gameObject.SetActive(false);

        if (heroPower != null)
            heroPower.gameObject.SetActive(false);
	}

    /// <summary>
    /// 用于显示他人英雄时的数据设置
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="stars"></param>
    /// <param name="name"></param>
    /// <param name="power"></param>
    public void SetPortrait(int heroId, int stars, string name, long power)
    {
        HeroTemplateVO temp = HeroTemplateVODataCenter.GetTemplateVO(heroId);
        if (temp == null) return;
        SetPortrait(temp, false);
        SetStar(stars, temp.grade);
        if (heroPower != null)
        {
            heroPower.gameObject.SetActive(true);
            // A power of -1 shows a placeholder instead of a number. Other values get the
            // localized ranking-power label in front.
            if (power == -1)
                heroPower.text = "???????";
            else
                heroPower.text = StormLocalization.Get("RankingTabPower") + power.ToString();
        }
        if (heroName != null)
        {
            heroName.gameObject.SetActive(true);
            heroName.text = MUtils.GetHeroQualityColor(temp.grade) + name + "[-]";
        }
    }

    public void SetPortrait(int heroId, int stars, string name)
    {
        HeroTemplateVO temp = HeroTemplateVODataCenter.GetTemplateVO(heroId);
        if (temp == null) return;
        SetPortrait(temp, false);
        SetStar(stars, temp.grade);
        if (heroName != null)
        {
            heroName.gameObject.SetActive(true);
            heroName.text = MUtils.GetHeroQualityColor(temp.grade) + name + "[-]";
        }
    }

    public void SetPortrait(int heroId, int stars)
    {
        HeroTemplateVO temp = HeroTemplateVODataCenter.GetTemplateVO(heroId);
        if (temp == null) return;
        SetPortrait(temp);
        SetStar(stars, temp.grade);
    }

    public void SetPortrait(HeroTemplateVO temp, int stars, long power = 0)
    {
        SetPortrait(temp);
        SetStar(stars, temp.grade);
        if (heroPower != null)
        {
            heroPower.gameObject.SetActive(true);
            if (power == -1)
                heroPower.text = "???????";
            else
                heroPower.text = power.ToString();
        }
    }

    public void SetPortrait(HeroTemplateVO temp, bool showName = true)
    {
        // An icon uses the template's piture and a photo uses original. With neither present,
        // pictureID stays 0 and no image is set.
        int pictureID = 0;
        if (heroIcon != null)
            pictureID = temp.piture;
        else if (heroPhoto != null)
            pictureID = temp.original;
        // A reincarnation value of 1 selects the gold-marked quality background.
        SetPortrait(pictureID, temp.heroType, temp.grade, temp.reincarnation == 1);

        if (heroName != null)
        {
            if (showName && heroName != null && !string.IsNullOrEmpty(temp.nameType))
            {
                heroName.gameObject.SetActive(true);
                heroName.text = MUtils.GetHeroQualityColor(temp.grade) + StormLocalization.Get(temp.nameType) + "[-]";
            }
            else
            {
                heroName.gameObject.SetActive(false); 
            }
        }
    }

	public void SetStar( int stars, int grade = 1 )
	{
        if (starsCtrl != null)
		    starsCtrl.SetStar(stars);

		if(heroStars != null)
		{
			heroStars.gameObject.SetActive( stars > 0);
			if(stars > 0)
			{
                // The sprite table depends on the grade's growth limit. A limit of 5 or more uses
                // five-star art; otherwise three-star art is used, and counts above 3 are logged
                // but still drawn.
                int maxStar = HeroDataCenter.GetGrowupLimit(grade);
                if (maxStar >= 5)
                {
                    heroStars.spriteName = imageNamesFiveStar[stars];
                }
                else
                {
                    heroStars.spriteName = imageNamesThreeStar[stars];
                    if (stars > 3)
                        Debug.LogError("hero grade is " + grade + " stars " + stars);
                }
				heroStars.MakePixelPerfect();
			}
		}
	}
	
	public void SetPortrait(int pictureId, int type, int grade, bool showGoldMark)
	{
        if (heroIcon != null)
        {
            heroIcon.gameObject.SetActive(true);
            heroIcon.SetImage(pictureId);
        }	
        else if (heroPhoto != null)
        {
            heroPhoto.gameObject.SetActive(true);
            heroPhoto.SetTexture(pictureId);
        }
		
		if(bgImage != null)
		{
			bgImage.gameObject.SetActive(true);
			bgImage.spriteName = MUtils.GetQualityBgName(grade,showGoldMark);
		}	

		if(heroType != null)
		{
			heroType.gameObject.SetActive(true);
			heroType.spriteName = MUtils.GetHeroTypeIconName(type % 10);
		}	
		
		// Only the last digit of the type is kept, so 23 becomes 3. It is stored for OnTypeClick.
		heroTypeValue = type % 10;
		
		SetGrey(false);
	}
	
	/// <summary>
	/// Tints only the icon sprite and the background; other parts keep their colour.
	/// </summary>
	public void	SetGrey( bool	grey )
	{
		Color color = grey ? Color.grey : Color.white;
        if (heroIcon != null && heroIcon.uiSprite != null)
        {
            heroIcon.uiSprite.color = color;
        }
        if (bgImage != null)
        {
            bgImage.color = color;
        }		
	}
	
	private int heroTypeValue;

	public void OnClick()
	{
		// SendMessage calls functionName on every script of msgReceiver and passes this portrait
		// as the argument.
		if( msgReceiver != null && !string.IsNullOrEmpty(functionName))
		{
			msgReceiver.SendMessage(functionName, this);
		}
	}
	
	public void OnTypeClick()
	{
		// The tooltip panel is anchored to the type icon's transform.
		string typeName = MUtils.GetHeroTypeName(heroTypeValue % 10);
		string typeContent = MUtils.GetHeroTypeContent(heroTypeValue % 10);
		UIItemDetailTipsPanel panel = UIPanelManagerGlobal.GetInstance().OpenPanel(UIPanelDefine.ITEMPOPTIPS) as UIItemDetailTipsPanel;
		panel.SetContent(typeName,typeContent, heroType.transform);
	}
	
    private void OnPress(bool pressed)
    {
        // The lookup skips the nearest scroll view and takes the next one above its parent, so
        // presses reach the outer list rather than an inner one. The result is cached once found.
        if (topScrollView == null)
        {
            UIScrollView tempScroll = NGUITools.FindInParents<UIScrollView>(transform);
            if (tempScroll != null)
                topScrollView = NGUITools.FindInParents<UIScrollView>(tempScroll.transform.parent);
        }
        if (topScrollView && enabled && NGUITools.GetActive(gameObject))
        {
            topScrollView.Press(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        // topScrollView is found in OnPress, so drags are forwarded only after a press has located
        // it.
        if (topScrollView && NGUITools.GetActive(this))
        {
            topScrollView.Drag(delta);
        }
    }
}
