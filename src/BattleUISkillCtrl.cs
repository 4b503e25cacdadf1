/*
 * Drives one hero's skill button in battle. InitSkillCtrl binds a hero skill and builds its
 * tooltip, and Update recomputes the cast state every frame from hero status, mana and cooldown.
 * The drag callbacks let the player drag from the button onto the ground to aim, then release to
 * cast. Selection, the dragged object and the tip label are static, so at most one button across
 * all instances is selected or dragged at a time.
 */
using UnityEngine; 

public class BattleUISkillCtrl : MonoBehaviour {
    public const int CAST_STATE_NOSKILL = 0;
    public const int CAST_STATE_OK = 1;
    public const int CAST_STATE_CD = 2;
    public const int CAST_STATE_DIE = 3;
    public const int CAST_STATE_DIZZ = 4;
    public const int CAST_STATE_SILENCE = 5;
    public const int CAST_STATE_NO_MANA = 6;

    public static BattleUISkillCtrl selectedSkillCtrl = null;
    public static GameObject dragGo = null;
    public static UILabel labelTip = null;
    /// <summary>
    /// Screen position of the active drag, set on press and moved by each drag delta.
    /// </summary>
    private static Vector2 touchPosition = Vector2.zero;
    /// <summary>
    /// Particle scale computed once by the first button that creates a cooldown effect, then reused
    /// by all other buttons.
    /// </summary>
    private static float effectCDSize = 0;

    public int roleId;
    public SkillAIBase skillAIHero;
    public HeroPortraitCtrl heroPortraitCtrl;
    public UISprite spriteCooldown;
    public GameObject spriteSelect;
    public GameObject spriteDisableGo;
    public GameObject labelDisableGo;
    private UILabel labelDisable;
    public UITexture texEffect;
    public GameObject prefabEffectCD;
    private ParticleSystem effectCD;

    public int castRadius;
    private HeroAI myHero;
    private string skillDesc;
    private int circleKey;
    /// <summary>
    /// Touch id that started the drag, so drag events from other fingers are ignored.
    /// </summary>
    private int dragTouchId;
    private bool isHealSkill = false;

    public int castState;
    public int heroId;

    void OnDestroy() {
        //指针要置null
        dragTouchId = -1;
        heroId = 0;
        skillAIHero = null;
        Reset();
    }

    public static void Reset()
    {
        selectedSkillCtrl = null;
        dragGo = null;
        labelTip = null;
    }

    public void InitSkillCtrl(int heroId) {
        this.heroId = heroId;
    }

    public void InitSkillCtrl(SkillAIHero skillAI)
    {
        skillAIHero = skillAI;

        if (skillAI == null)
        {
            // A null skill resets the button to an empty portrait with state NOSKILL. A roleId of
            // 0 also blocks clicks and drags.
            selectedSkillCtrl = null;
            roleId = 0;
            myHero = null;
            heroPortraitCtrl.SetDefault();
            castState = CAST_STATE_NOSKILL;
            texEffect.gameObject.SetActive(false);
        }
        else
        {
            SelectSkill(false);
            roleId = skillAI.myActor.actorInfo.myId;
            myHero = skillAI.myActor as HeroAI;  

            if (skillAIHero.skill1.skillTempVO.simpledes != null)
            {
                skillDesc = StormLocalization.Get(skillAIHero.skill1.skillTempVO.simpledes);
            }
            else
            {
                skillDesc = " ";
            }
            // The tooltip is the localized ID_SkillTip format filled with the skill name, the
            // description (a single space when none), the mana cost, the SkillTip text and the
            // cooldown truncated to whole seconds.
            skillDesc =         string.Format(StormLocalization.Get("ID_SkillTip"), StormLocalization.Get(skillAIHero.skill1.skillTempVO.nameId), skillDesc, skillAIHero.skill1.consumeMana,
                                    skillAIHero.skill1.SkillTip(), (int)skillAIHero.skill1.skillCooldown);
            heroPortraitCtrl.SetPortrait(myHero.actorInfo.myId, myHero.dataStars);
            spriteCooldown.fillAmount = 1.0f;

            if (skillAIHero.skill1.skillEffectAI1 != null)
            {
                // A skill whose damage is not positive is treated as a heal, which later selects
                // the heal circle while aiming.
                if (skillAIHero.skill1.SkillDamage() > 0)
                {
                    isHealSkill = false;
                }
                else
                {
                    isHealSkill = true;
                }
                castRadius = skillAIHero.skill1.skillEffectAI1.skillEffectTempVO.castRadius;
            }

            castState = CAST_STATE_OK;
        }

        spriteCooldown.gameObject.SetActive(false);
        spriteSelect.SetActive(false);
        spriteDisableGo.SetActive(false);
        labelDisableGo.SetActive(false);
        labelDisable = labelDisableGo.GetComponent<UILabel>();
    }

    private void CreateEffectCD() {
        GameObject go = GameObject.Instantiate(prefabEffectCD) as GameObject;

        go.transform.parent = heroPortraitCtrl.transform;
        go.transform.localPosition = Vector3.zero;
        effectCD = go.GetComponent<ParticleSystem>();

        ParticleSize ps = go.AddComponent<ParticleSize>();
        if (effectCDSize == 0) {
            // Sized from the UI root's manual height and this button's world scale. A value of 0
            // means it has not been computed yet.
            effectCDSize = 2f / (this.transform.lossyScale.y * UIRoot.list[0].manualHeight);
        }
        ps.Resize(effectCDSize, false);

        ParticleLayerControl layer = go.AddComponent<ParticleLayerControl>();
        layer.renderQueue = 2;
        layer.dependRenderObj = heroPortraitCtrl.bgImage;
    }

    private void ShowEffectCD() {
        if (effectCD == null) {
            CreateEffectCD();
        }
        effectCD.Play();
    }

    public void ClearCurState() {
        if (selectedSkillCtrl != null) {
            selectedSkillCtrl.spriteSelect.SetActive(false);
            selectedSkillCtrl = null;
        }
    }

    void Update() {
        if (skillAIHero != null) {

            // The state restarts at OK every frame, and then UpdateSkillCanCast and
            // UpdateSkillCoolDown may lower it. This order matters because cooldown only overrides
            // OK.
            castState = CAST_STATE_OK;
            UpdateSkillCanCast();
            UpdateSkillCoolDown();

            if (castState == CAST_STATE_OK) {
                if (!texEffect.gameObject.activeSelf) {
                    texEffect.gameObject.SetActive(true);
                }
                // Pulses the glow: frameCount % 80 - 40 runs from -40 to 39, and dividing by 40
                // and making it positive gives a brightness that falls from 1 to 0 and back over
                // 80 frames. For example, frame 100 gives 20 - 40 = -20, so 0.5.
                float value = Time.frameCount % 80 - 40;
                value /= 40;
                if (value < 0) {
                    value = -value;
                }
                texEffect.color = value * Color.white;
            } else if (texEffect.gameObject.activeSelf) {
                texEffect.gameObject.SetActive(false);
            }
        }
    }

    //---------------------Cooldown----------------------//
    public bool UpdateSkillCoolDown() {
        // When cooldown completes while the overlay is still showing, this plays the ready effect
        // once and ungreys the portrait. It hides the countdown only if the state is OK or
        // NO_MANA, so a death, stun or silence label stays.
        if (skillAIHero.skill1.activeSkillCDPercent >= 1) {
            if (spriteCooldown.gameObject.activeInHierarchy) {
                ShowEffectCD();
                spriteCooldown.gameObject.SetActive(false);
                heroPortraitCtrl.SetGrey(false);

                if (castState==CAST_STATE_OK || castState==CAST_STATE_NO_MANA) {
                    labelDisableGo.SetActive(false);
                }
            }
            return true;
        } else {
            if (castState == CAST_STATE_OK) {
                castState = CAST_STATE_CD;
            }

            // Entering cooldown greys the portrait and clears the selection, whichever button
            // holds it.
            if (!spriteCooldown.gameObject.activeInHierarchy) {
                spriteCooldown.gameObject.SetActive(true);
                heroPortraitCtrl.SetGrey(true);
                ClearCurState();
            }

            spriteCooldown.fillAmount = skillAIHero.skill1.activeSkillCDPercent;

            if (castState == CAST_STATE_CD || castState==CAST_STATE_NO_MANA) {
                // The countdown shows the remaining seconds truncated plus one, so 2.3 shows 3 and
                // 0.4 shows 1.
                labelDisable.text = ((int)skillAIHero.skill1.CDTime + 1).ToString();
                labelDisableGo.SetActive(true);
            }
            return false;
        }
    }

    public void UpdateSkillCanCast() {
        // Checks run in priority order: death hides stun, stun hides silence, and silence hides
        // mana. Mana shortage shows the overlay without a label, leaving the label free for the
        // cooldown countdown. When no check applies, the overlay is cleared.
        if (!myHero.IsAlive()) {
            DisableSkill(CAST_STATE_DIE, "pve_die");
        }
        else if (myHero.isDizziness > 0) {
            DisableSkill(CAST_STATE_DIZZ, "pve_dizziness");
        }
        else if (myHero.isSilence > 0) {
            DisableSkill(CAST_STATE_SILENCE, "pve_silence");
        }
        else if (skillAIHero.skill1.consumeMana > LevelManagerBattle.CurrentMana()) {
            DisableSkill(CAST_STATE_NO_MANA, null);
        }
        else if (spriteDisableGo.activeInHierarchy) {
            spriteDisableGo.SetActive(false);
            labelDisableGo.SetActive(false);
        }
    }

    public void DisableSkill(int newState, string text) {
        if (castState != newState || !spriteDisableGo.activeInHierarchy) {
            castState = newState;
            if (text != null) {
                labelDisable.text = StormLocalization.Get(text);
                labelDisableGo.SetActive(true);
            } else {
                labelDisableGo.SetActive(false);
            }
            spriteDisableGo.SetActive(true);
        }
    }

    //---------------------Drag----------------------//
    public void SelectSkill(bool sel) {
        if (sel) {
            // Takes the selection from whichever button held it, and shows this skill's tooltip
            // when a tip label is registered.
            if (selectedSkillCtrl != null) {
                selectedSkillCtrl.spriteSelect.SetActive(false);
            }
            selectedSkillCtrl = this;
            selectedSkillCtrl.spriteSelect.SetActive(true);

            if (labelTip != null) {
                labelTip.text = skillDesc;
                labelTip.gameObject.SetActive(true);
            }
        } else{
            // Deselecting also hides any aiming circle and ends the drag, clearing the shared drag
            // object whichever button set it.
            selectedSkillCtrl = null;
            spriteSelect.SetActive(false);
            if (labelTip != null) {
                labelTip.gameObject.SetActive(false);
            }
            DrawCircle.HideSkillCircle();
            dragGo = null;
            dragTouchId = -1;
        }
    }

    public void OnClick() {
        if (roleId > 0) {
            // A click toggles: it selects when this button is not the selected one, and deselects
            // otherwise.
            SelectSkill(selectedSkillCtrl != this);
        }
    }

    public void PressSkill(Vector2 touchPos) {
        touchPosition = touchPos;
    }

    public void DragSkill(Vector2 deleta) {
        touchPosition += deleta;
        // The circle is drawn only while the touch is over the scene background; over other UI it
        // is hidden.
        if (UICamera.currentTouch.current == UIScreenBackgroundMessage.backgroundGo) {
            DrawCircleInscene();
        } else {
            DrawCircle.HideSkillCircle();
        }
    }

    public void PlaySkill()
    {
        // The result of PlayHeroSkill is recorded as a success or failure, and the button is
        // deselected in both cases.
        if (InputManager.PlayHeroSkill(skillAIHero))
        {
            WaveRecord.CastSkill(true, true);
        }
        else
        {
            WaveRecord.CastSkill(true, false);
        }

        SelectSkill(false);
    }

    #region 动作回调
    private void OnDragStart() {
        // A drag starts only if no other button owns the drag, this button has a hero and the
        // battle allows casting.
        if (dragGo == null || dragGo == this.gameObject) {
            if (roleId > 0 && LevelManagerBattle.CanCastSkill()) {
                SelectSkill(true);
                dragGo = this.gameObject;
                dragTouchId = UICamera.currentTouchID;
                PressSkill(UICamera.currentTouch.pos);
            }
        }
    }

    private void OnDrag(Vector2 delta) {
        if (dragGo != this.gameObject || dragTouchId != UICamera.currentTouchID) {
            return;
        }
        DragSkill(delta);
    }

    private void OnDragEnd() {
        if (dragGo != this.gameObject || dragTouchId != UICamera.currentTouchID) {
            return;
        }
        PlaySkill();
    }
    #endregion

    public void DrawCircleInscene() {
        // Nothing is drawn when the touch misses the ground. A heal skill always uses the heal
        // circle; any other skill uses the forbidden circle when the ground point lies outside the
        // road area.
        if (InputManager.RaycastGround(touchPosition)) {
            bool canCast = PathfindingCenter.IsPointInRoadArea(InputManager.clickedGroundPos);
            ECircleType circle = ECircleType.HealRange;
            if (isHealSkill) {
                circle = ECircleType.HealRange;
            } else if (canCast) {
                circle = ECircleType.SkillRange;
            } else {
                circle = ECircleType.SkillRangeForbid;
            }

            if (LevelInfo.instance != null) {
                DrawCircle.DrawSkillCircle(LevelInfo.instance.dynamicRoot, castRadius, InputManager.clickedGroundPos, circle);
            }
        }
    }
}
