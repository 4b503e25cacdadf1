/*
 * Draws a progress bar with three stars. Stars 2 and 3 sit at thresholds read from constants
 * stored as parts per 10000. Each star lights once progress passes its threshold, and the bar
 * sprite is resized to the progress.
 */
using UnityEngine;

public class UIStarProgress : MonoBehaviour {
    public UISprite sprProgress;
    public UISprite sprStar1;
    public UISprite sprStar2;
    public UISprite sprStar3;

    private int progressWidthMin;
    private int progressWidth;

    const string STAR_LIGHT = "star_03";
    const string STAR_DARK = "star_04";

    private float star2;
    private float star3;

    private void Awake()
    {
        progressWidthMin = sprProgress.minWidth;
        progressWidth = sprProgress.width;

        constantTemplateVO constVO = StaticDataCenter.GetConstVO();
        // Example: eliteBattleTimeStar2 of 6000 gives 0.6, so star 2 sits at 60% of the bar width.
        star2 = constVO.eliteBattleTimeStar2 * 1.0f / 10000;
        star3 = constVO.eliteBattleTimeStar3 * 1.0f / 10000;

        //星星跟进度条在编辑器中摆放位置有误差 用程序再放一次位置
        sprStar1.transform.localPosition = new Vector3(0f, 0f, 0f);
        sprStar2.transform.localPosition = new Vector3(star2 * progressWidth, 0f, 0f);
        sprStar3.transform.localPosition = new Vector3(star3 * progressWidth, 0f, 0f);
    }

    public void SetProgress(float progress)//其值取值范围[0.0~1.0]
    {
        // The bar is hidden at zero progress and below.
        sprProgress.gameObject.SetActive(progress > 0);

        sprStar1.spriteName = progress > 0f ? STAR_LIGHT : STAR_DARK;
        sprStar2.spriteName = progress > star2 ? STAR_LIGHT : STAR_DARK;
        sprStar3.spriteName = progress > star3 ? STAR_LIGHT : STAR_DARK;

        // Example: progress 0.05 on a 200-wide bar gives width 10. Widths under the sprite's
        // minWidth use the Simple type, and larger widths use Sliced.
        int width = (int)(progress * progressWidth);
        if(width < progressWidthMin)
        {
            sprProgress.type = UIBasicSprite.Type.Simple;
        }
        else
        {
            sprProgress.type = UIBasicSprite.Type.Sliced;
        }
        sprProgress.width = width;
    }
}
