/*
 * A floating title for a hero, showing the star count and the name in its grade colour, and
 * following the hero's transform. Titles take draw depths from a static counter shared by all
 * titles; ResetDepth restarts the counter at 20, and ReachMaxDepth reports once it has reached 80.
 */
using UnityEngine;

public class UIHeroTitle : UIFollowMainCam
{
	private const float TITLE_NAME_OFFSET_X = 20f;
	private const float TITLE_OFFSET_Y = 350f;
	private const int DEPTH_MIN = 20;
	private const int DEPTH_MAX = 80;
	public UISprite spriteFrame;
	public UISprite spriteStar;
	public UILabel labelStarNum;
	public UILabel labelName;
	public HeroAI heroFollow;
	private static int depthNow = 20;
	public static bool ReachMaxDepth()
	{
		return UIHeroTitle.depthNow >= 80;
	}
	public static void ResetDepth()
	{
		UIHeroTitle.depthNow = 20;
	}
	public void SetDepth()
	{
		// Each call uses two depth values. Starting from 20, the frame gets 20, the star, count
		// and name get 21, and the counter ends at 22.
		this.spriteFrame.depth = UIHeroTitle.depthNow++;
		this.spriteStar.depth = UIHeroTitle.depthNow;
		this.labelStarNum.depth = UIHeroTitle.depthNow;
		this.labelName.depth = UIHeroTitle.depthNow++;
	}
	public void SetActor(HeroAI hero)
	{
		if (hero == null)
		{
			return;
		}
		this.heroFollow = hero;
		this.SetDepth();
		Vector3 localPosition = this.labelStarNum.transform.localPosition;
		// With no stars the name moves to x 0; otherwise it moves to x 20, after the star. The
		// name keeps the star label's y.
		if (this.heroFollow.dataStars == 0)
		{
			this.spriteStar.gameObject.SetActive(false);
			this.labelStarNum.gameObject.SetActive(false);
			localPosition.x = 0f;
		}
		else
		{
			this.spriteStar.gameObject.SetActive(true);
			this.labelStarNum.gameObject.SetActive(true);
			this.labelStarNum.text = this.heroFollow.dataStars.ToString();
			localPosition.x = 20f;
		}
		this.labelName.transform.localPosition = localPosition;
		this.labelName.text = hero.actorInfo.name;
		this.labelName.color = MUtils.GetQualityColor(this.heroFollow.heroTemp.grade);
		// The title follows the hero at a y offset of TITLE_OFFSET_Y, 350.
		this.SetFollow(this.heroFollow.transform, 0f, 350f);
		base.gameObject.SetActive(true);
	}
	public void Clear()
	{
		this.heroFollow = null;
		this.SetFollow(null, 0f, 0f);
		base.gameObject.SetActive(false);
	}
}
