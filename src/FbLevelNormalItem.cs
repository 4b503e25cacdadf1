/*
 * Drives one wave button on the level map. SetWaveState picks the button sprite, the number label
 * colors, the road-point colors and the first-kill badge from the open state and the wave kind
 * code isXtreme, and StarNum swaps the star sprite. LinkMark ties the item to an FbLevelItemMark.
 * Every path that reads waveMark (the badge for kinds 1, 3 and 4, ShowLevelText and
 * PlayOpenEffect) needs that link first. PlayOpenEffect is a step machine that reschedules itself
 * with Invoke every 0.1 seconds: it lights the road points one by one, switches the wave to NEW,
 * then starts the map and arrow effects.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode]
public class FbLevelNormalItem : MonoBehaviour
{
    private const string FIRSTKILL_ROLENAME = "bq_firstkill";
    private const string FIRSTKILL_ROLENUMBER = "type_pvp";
    private const string CLUB_OPEN = "FB_wave_boss_S";
    private const string CLUB_CLOSE = "FB_wave_boss_B";
    private const string BOSS_OPEN = "FB_wave_boss_S";
    private const string BOSS_CLOSE = "FB_wave_boss_B";
    private const string NORMAL_OPEN = "FB_wave_S";
    private const string NORMAL_CLOSE = "FB_wave_B";
    private const string SPECIAL_OPEN = "Wave_Elite";
    private const string SPECIAL_CLOSE = "Wave_elite_B";
    private const string NIGHTMARE_OPEN = "wave_emeng_s";
    private const string NIGHTMARE_CLOSE = "wave_emeng_b";
    private const string STAR_0 = "star_000";
    private const string STAR_1 = "star_001";
    private const string STAR_2 = "star_002";
    private const string STAR_3 = "star_003";
    /// <summary>
    /// Colors are written as 0–255 channel values over 255; the outline colors use alpha 50/255,
    /// about 0.2.
    /// </summary>
    private static Color NUM_OPEN = new Color(203f / 255f, 238f / 255f, 1f);
    private static Color NUM_OPEN_OL = new Color(62f / 255f, 74f / 255f, 114f / 255f, 50f / 255f);
    private static Color NUM_CLOSE = new Color(193f / 255f, 193f / 255f, 193f / 255f);
    private static Color NUM_CLOSE_OL = new Color(57f / 255f, 57f / 255f, 57f / 255f, 50f / 255f);
    private static Vector3 NORMAL_POS = Vector3.zero;
    /// <summary>
    /// Boss-kind buttons (kinds 1 and 2) are raised 18 units; every other kind sits at the item's
    /// origin.
    /// </summary>
    private static Vector3 BOSS_POS = new Vector3(0f, 18f, 0f);
    private static Vector3 SPECIAL_POS = Vector3.zero;
    private static Vector3 NIGHTMARE_POS = Vector3.zero;
    private static Color LEVEL_LIMIT_COLOR = Color.red;
    private static Color LEVEL_ELITE_COLOR = Color.white;
    private static Color LEVEL_NIGHTMARE_COLOR = Color.white;
    /// <summary>
    /// The elite and nightmare road colors hold the same value, so either choice below gives the
    /// same dots.
    /// </summary>
    private static Color ROAD_NIGHTMARE_COLOR = new Color(101f / 255f, 58f / 255f, 38f / 255f, 1f);
    private static Color ROAD_ELITE_COLOR = new Color(101f / 255f, 58f / 255f, 38f / 255f, 1f);
    private static Color ROAD_OPEN_COLOR = new Color(45f / 255f, 57f / 255f, 86f / 255f, 1);
    private static Color ROAD_CLOSE_COLOR = new Color(69f / 255f, 67f / 255f, 67f / 255f, 1);
    public UILabel labelOpenLevel;
    public UISprite spriteStar;
    public UILabel labelWaveNumber;
    public UISprite spriteButton;
    public UISprite spriteFirstKill;
    public UILabel labelFirstKill;
    /// <summary>
    /// Road dots leading to this wave. PlayOpenEffect lights them in list order, and
    /// SetRoadPointsColor recolors all of them at once.
    /// </summary>
    public System.Collections.Generic.List<UISprite> roadPointsList;
    private FbLevelItemMark waveMark;
    private FBWaveOpenState waveState;
    private EmStarNum starNum;
    /// <summary>
    /// Step counter for PlayOpenEffect. Values from 0 up to the road-point count light dots, 10
    /// fires the final effects and 11 means done. Nothing here resets it, so replaying needs it set
    /// back to 0.
    /// </summary>
    public int openEffectStep = 0;
    /// <summary>
    /// Kinds as this code treats them: 0 shows the wave number, 1 and 2 use the boss sprites, 3 the
    /// elite sprites and 4 the nightmare sprites. Any other value leaves the sprite and its
    /// position unchanged. rp false skips recoloring the road points.
    /// </summary>
    public void SetWaveState(FBWaveOpenState state, int isXtreme = 0, bool ispvp = false, bool rp = true)
    {
        this.waveState = state;
        // The state is stored before this guard, so an item with missing widgets still records it.
        if (this.spriteButton == null || this.labelWaveNumber == null)
        {
            return;
        }
        if (rp)
        {
            // Closed wins over kind. Open kinds below 3 get the normal road color; 3 and above get
            // the elite color, so an open nightmare wave (4) also uses ROAD_ELITE_COLOR.
            if (this.waveState == FBWaveOpenState.CLOSE)
            {
                this.SetRoadPointsColor(FbLevelNormalItem.ROAD_CLOSE_COLOR);
            }
            else if (isXtreme < 3)
            {
                this.SetRoadPointsColor(FbLevelNormalItem.ROAD_OPEN_COLOR);
            }
            else
            {
                this.SetRoadPointsColor(FbLevelNormalItem.ROAD_ELITE_COLOR);
            }
        }
        // Only kind 0 shows the number label and recolors it; every other kind hides it.
        if (isXtreme == 0)
        {
            if (this.waveState == FBWaveOpenState.CLOSE)
            {
                this.spriteButton.spriteName = "FB_wave_B";
                this.labelWaveNumber.color = FbLevelNormalItem.NUM_CLOSE;
                this.labelWaveNumber.effectColor = FbLevelNormalItem.NUM_CLOSE_OL;
            }
            else
            {
                this.spriteButton.spriteName = "FB_wave_S";
                this.labelWaveNumber.color = FbLevelNormalItem.NUM_OPEN;
                this.labelWaveNumber.effectColor = FbLevelNormalItem.NUM_OPEN_OL;
            }
            this.spriteButton.transform.localPosition = FbLevelNormalItem.NORMAL_POS;
            this.labelWaveNumber.gameObject.SetActive(true);
        }
        else if (isXtreme == 1)
        {
            if (this.waveState == FBWaveOpenState.CLOSE)
            {
                this.spriteButton.spriteName = "FB_wave_boss_B";
            }
            else
            {
                this.spriteButton.spriteName = "FB_wave_boss_S";
            }
            this.spriteButton.transform.localPosition = FbLevelNormalItem.BOSS_POS;
            this.labelWaveNumber.gameObject.SetActive(false);
        }
        else if (isXtreme == 2)
        {
            if (this.waveState == FBWaveOpenState.CLOSE)
            {
                this.spriteButton.spriteName = "FB_wave_boss_B";
            }
            else
            {
                this.spriteButton.spriteName = "FB_wave_boss_S";
            }
            this.spriteButton.transform.localPosition = FbLevelNormalItem.BOSS_POS;
            this.labelWaveNumber.gameObject.SetActive(false);
        }
        else if (isXtreme == 3)
        {
            if (this.waveState == FBWaveOpenState.CLOSE)
            {
                this.spriteButton.spriteName = "Wave_elite_B";
            }
            else
            {
                this.spriteButton.spriteName = "Wave_Elite";
            }
            this.spriteButton.transform.localPosition = FbLevelNormalItem.SPECIAL_POS;
            this.labelWaveNumber.gameObject.SetActive(false);
        }
        else if (isXtreme == 4)
        {
            if (this.waveState == FBWaveOpenState.CLOSE)
            {
                this.spriteButton.spriteName = "wave_emeng_b";
            }
            else
            {
                this.spriteButton.spriteName = "wave_emeng_s";
            }
            this.spriteButton.transform.localPosition = FbLevelNormalItem.NIGHTMARE_POS;
            this.labelWaveNumber.gameObject.SetActive(false);
        }
        // Resizes the button widget to the native size of the sprite just assigned.
        this.spriteButton.MakePixelPerfect();
        // The badge is cleared first, so kinds 0 and 2, which skip the block below, never keep a
        // badge from an earlier call. The empty text also marks that nothing has been shown yet,
        // which is tested further down.
        this.spriteFirstKill.gameObject.SetActive(false);
        this.labelFirstKill.text = string.Empty;
        // This block reads waveMark, so LinkMark must have run for kinds 1, 3 and 4. The
        // fight-count badge appears only on the wave that matches its kind's highest fighting wave
        // id and that has no first-kill record yet.
        if (isXtreme == 1 || isXtreme == 3 || isXtreme == 4)
        {
            if (isXtreme == 1)
            {
                if (BattleFieldDataCenter.maxFightNormalWaveId == this.waveMark.battleNormalSetVO.waveID && this.waveMark.firstKillInfo == null)
                {
                    this.spriteFirstKill.gameObject.SetActive(true);
                    this.spriteFirstKill.spriteName = "type_pvp";
                    this.labelFirstKill.text = string.Format(StormLocalization.Get("BattleField_FightNum"), BattleFieldDataCenter.fightNormalNum);
                }
            }
            else if (isXtreme == 3)
            {
                if (BattleFieldDataCenter.maxFightEliteWaveId == this.waveMark.battleNormalSetVO.waveID && this.waveMark.firstKillInfo == null)
                {
                    this.spriteFirstKill.gameObject.SetActive(true);
                    this.spriteFirstKill.spriteName = "type_pvp";
                    this.labelFirstKill.text = string.Format(StormLocalization.Get("BattleField_FightNum"), BattleFieldDataCenter.fightEliteNum);
                }
            }
            else if (isXtreme == 4 && BattleFieldDataCenter.maxFightNightmareWaveId == this.waveMark.battleNormalSetVO.waveID && this.waveMark.firstKillInfo == null)
            {
                this.spriteFirstKill.gameObject.SetActive(true);
                this.spriteFirstKill.spriteName = "type_pvp";
                this.labelFirstKill.text = string.Format(StormLocalization.Get("BattleField_FightNum"), BattleFieldDataCenter.fightNightmareNum);
            }
            // If no fight-count badge was set and a first-kill record exists, shows the first-kill
            // badge with the role name passed through MUtils.TruncateString (limit 11, suffix
            // "...").
            if (string.IsNullOrEmpty(this.labelFirstKill.text) && this.waveMark.firstKillInfo != null)
            {
                this.spriteFirstKill.gameObject.SetActive(true);
                this.spriteFirstKill.spriteName = "bq_firstkill";
                this.labelFirstKill.text = MUtils.TruncateString(this.waveMark.firstKillInfo.roleName, 11, "...");
            }
            this.spriteFirstKill.MakePixelPerfect();
        }
    }
    /// <summary>
    /// A null list is replaced with an empty one, so PlayOpenEffect later finds zero dots instead
    /// of null.
    /// </summary>
    private void SetRoadPointsColor(Color clr)
    {
        if (this.roadPointsList == null)
        {
            this.roadPointsList = new System.Collections.Generic.List<UISprite>();
        }
        foreach (UISprite current in this.roadPointsList)
        {
            current.color = clr;
        }
    }
    public EmStarNum StarNum
    {
        get
        {
            return this.starNum;
        }
        // Values outside the four cases are stored but leave the star sprite as it was.
        set
        {
            this.starNum = value;
            switch (this.starNum)
            {
                case EmStarNum.NO:
                    this.spriteStar.spriteName = "star_000";
                    break;
                case EmStarNum.ONE:
                    this.spriteStar.spriteName = "star_001";
                    break;
                case EmStarNum.TWO:
                    this.spriteStar.spriteName = "star_002";
                    break;
                case EmStarNum.THREE:
                    this.spriteStar.spriteName = "star_003";
                    break;
            }
        }
    }
    /// <summary>
    /// With show true this reads waveMark, so LinkMark must have run. Elite is tested before
    /// nightmare, and a wave that is neither gets red text. Hiding leaves the old text in place.
    /// </summary>
    public void ShowLevelText(bool show, string str = null)
    {
        this.labelOpenLevel.gameObject.SetActive(show);
        if (show)
        {
            if (this.waveMark.isElite)
            {
                this.labelOpenLevel.color = FbLevelNormalItem.LEVEL_ELITE_COLOR;
            }
            else if (this.waveMark.isNightMare)
            {
                this.labelOpenLevel.color = FbLevelNormalItem.LEVEL_NIGHTMARE_COLOR;
            }
            else
            {
                this.labelOpenLevel.color = FbLevelNormalItem.LEVEL_LIMIT_COLOR;
            }
            this.labelOpenLevel.text = str;
        }
    }
    public void ShowClubLevel(bool isOpen, bool isSel)
    {
    }
    /// <summary>
    /// Links both ways: the mark gets this item, and this item moves to the mark's world position.
    /// Passing null clears only this side.
    /// </summary>
    public void LinkMark(FbLevelItemMark mark)
    {
        this.waveMark = mark;
        if (mark != null)
        {
            mark.item = this;
            base.transform.position = mark.transform.position;
        }
    }
    /// <summary>
    /// NGUI delivers OnClick to objects hit through their collider, which is why a BoxCollider is
    /// required. Clicks on an item with no linked mark are ignored.
    /// </summary>
    private void OnClick()
    {
        if (this.waveMark != null)
        {
            this.waveMark.OnBtnOpenClicked();
        }
    }
    /// <summary>
    /// Kind 0 with the CLOSE state never touches waveMark, so this works before LinkMark. It gives
    /// the closed normal sprite, the grey number and the closed road color.
    /// </summary>
    public void SetDefaultShow()
    {
        this.StarNum = EmStarNum.NO;
        this.labelOpenLevel.gameObject.SetActive(false);
        this.SetWaveState(FBWaveOpenState.CLOSE, 0, false, true);
    }
    public void Show(bool active = true)
    {
        base.gameObject.SetActive(active);
    }
    /// <summary>
    /// Each call does one step and, except at the end, schedules the next call through Invoke by
    /// method name, so renaming this method breaks the chain. With 3 road points, steps 0, 1 and 2
    /// color the dots. Step 3 sets NEW and jumps to 10, and step 10 plays the map effect and moves
    /// to 11. That is five calls over about 0.4 seconds.
    /// </summary>
    public void PlayOpenEffect()
    {
        if (this.waveMark == null)
        {
            UnityEngine.Debug.LogError("PlayOpenEffect waveMark == null");
            return;
        }
        // The stages assume fewer than 10 road points, because the counter value 10 is reserved
        // for the final stage.
        if (this.openEffectStep < this.roadPointsList.Count)
        {
            // A null entry still advances the step, so a gap in the list only skips that dot.
            if (this.roadPointsList[this.openEffectStep] != null)
            {
                if (this.waveMark.isElite)
                {
                    this.roadPointsList[this.openEffectStep].color = FbLevelNormalItem.ROAD_ELITE_COLOR;
                }
                else if (this.waveMark.isNightMare)
                {
                    this.roadPointsList[this.openEffectStep].color = FbLevelNormalItem.ROAD_NIGHTMARE_COLOR;
                }
                else
                {
                    this.roadPointsList[this.openEffectStep].color = FbLevelNormalItem.ROAD_OPEN_COLOR;
                }
            }
            this.openEffectStep++;
            base.Invoke("PlayOpenEffect", 0.1f);
        }
        else if (this.openEffectStep < 10)
        {
            // With rp true, SetWaveState recolors every dot at once with its own choice (the open
            // color below kind 3, the elite color otherwise), replacing the per-dot colors set
            // above.
            this.SetWaveState(FBWaveOpenState.NEW, this.waveMark.battleNormalSetVO.isXtreme, false, true);
            this.openEffectStep = 10;
            base.Invoke("PlayOpenEffect", 0.1f);
        }
        else if (this.openEffectStep == 10)
        {
            // This final stage runs once: the counter moves to 11 and no further Invoke is
            // scheduled. The arrow effect plays only if this wave is the one UIFbLevelPanel
            // currently marks with the arrow.
            FbLevelMap.instance.PlayOpenEffect(base.transform);
            this.openEffectStep++;
            if (this.waveMark.battleNormalSetVO.waveID == UIFbLevelPanel.curShowArrowWaveID)
            {
                UIFbLevelPanel.PlayArrowEffect(base.gameObject);
            }
        }
    }
}
