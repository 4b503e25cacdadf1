/*
 * Static entry points receive screen clicks, presses, drags and zoom, raycast from Camera.main,
 * and forward the results as SendMessage events or to the selected skill or tower. A press
 * remembers the object hit as dragObj, which then receives drag events until the drag ends. In PVE
 * battle, a click must first land on the ground layer, which records clickedGroundPos for tower
 * assembly points and skill targets. Every raycast writes the shared raycastHit, so callers read
 * it straight after their own cast.
 */
using UnityEngine;

/// <summary>
/// 输入管理
/// </summary>
public class InputManager : MonoBehaviour {

    public GameObject feedBackEffect;
    /// <summary>
    /// Shared hit result. Each raycast helper overwrites it.
    /// </summary>
    static RaycastHit raycastHit = new RaycastHit();
    static Vector3 screenPoint = Vector3.zero;

    public static GameObject groundClickListener;
    public static GameObject dragMsgReceiver;

    /// <summary>
    /// Tower selected by the previous click; ClickTower compares the new click against it.
    /// </summary>
    public static TowerCtrl clickTower;

    public static GameObject dragObj;

    /// <summary>
    /// Ground point of the last successful RaycastGround.
    /// </summary>
    public static Vector3 clickedGroundPos;

    public static InputManager instance;

    void Awake ()
    {
        instance = this;
    }

    void OnDestroy() {
        instance = null;
    }
	
	/// <summary>
	/// Ignored while time is paused. In PVE battle, a selected skill takes the click once the
	/// ground is hit; otherwise the hit is retried on the Tower layer and then on any layer. In the
	/// city, club and warhighest states, the click is just forwarded to whatever the ray hits.
	/// </summary>
	public static void OnClick(Vector2 screenPos) {
        if (Time.timeScale == 0)
        {
            return;
        }

        if (Main.IsInPveBattle()) {
            if(!RaycastGround(screenPos))
            {
                return;
            }
            //优先选择技能
            if (BattleUISkillCtrl.selectedSkillCtrl != null)
            {
                BattleUISkillCtrl.selectedSkillCtrl.PlaySkill();
                return;
            }
            // Overwrites the ground hit in raycastHit, but clickedGroundPos keeps the ground
            // point.
            if (!RaycastTowerAndOther(screenPos))
            {
                return;
            }
            ClickTower(raycastHit.collider.gameObject);
            
        }
        else if (Main.IsInCity() || Main.IsInClub() || Main.IsInWarhighest())
        {
            if(!RaycastScene(screenPos))
            {
                return;
            }
            raycastHit.collider.gameObject.SendMessage("OnMouseClickEvent", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// If a tower was selected and the new target is not a tower, the click sets that tower's
    /// assembly point at clickedGroundPos when the tower allows it, and the target gets no click
    /// message. Otherwise the old tower is told another was clicked, even when the same tower is
    /// clicked again, and the target receives OnMouseClickEvent.
    /// </summary>
    public static void ClickTower(GameObject clickedObject) {
        TowerCtrl lastClickTower = clickTower;
        clickTower = clickedObject.GetComponent<TowerCtrl>();

        if (lastClickTower != null) {
            if (clickTower == null && lastClickTower.CanSetAssemblePos()) {
                bool success = lastClickTower.OnSetAssemblePos(clickedGroundPos);

                if (!success && Main.curState == GameState.GS_BATTLE_PVE)
                {
                    PlayClickWrongEffect(clickedGroundPos);
                }

                return;
            }

            lastClickTower.OnClickOtherTower();
        }
        
        clickedObject.SendMessage("OnMouseClickEvent", SendMessageOptions.DontRequireReceiver);
    }

    public static void PlayClickWrongEffect(Vector3 worldPos)
    {
        if (null != instance)
        {
            ParticleSystem particleSys = instance.feedBackEffect.GetComponent<ParticleSystem>();
            if (particleSys != null)
            {
                // Switching the object off and on restarts the effect before it is played at the
                // click point.
                instance.feedBackEffect.gameObject.SetActive(false);
                instance.feedBackEffect.gameObject.SetActive(true);
                particleSys.Play(true);
                instance.feedBackEffect.gameObject.transform.position = worldPos;
            }
            if (Main.curState == GameState.GS_BATTLE_PVE)
            {
                AudioMgr.PlaySound((int)AudioMgr.SOUND_CLICKFEED);
            }
        }
    }

    public static void PlayFeedBackEffectAtScreenPostion(Vector3 pos)
    {

    }

    /// <summary>
    /// A press down while a skill is selected goes to the skill, followed by a zero-length drag,
    /// and skips the raycast. Otherwise the object under the pointer becomes dragObj for the
    /// following drag calls.
    /// </summary>
    public static void OnPress(Vector2 screenPos, bool isDown) {
        
        if (isDown && BattleUISkillCtrl.selectedSkillCtrl != null)
        {
            BattleUISkillCtrl.selectedSkillCtrl.PressSkill(screenPos);
            BattleUISkillCtrl.selectedSkillCtrl.DragSkill(Vector2.zero);
            return;
        }
 
        if (!RaycastScene(screenPos)) {
            return;
        }

        dragObj = raycastHit.collider.gameObject;

        dragObj.SendMessage("OnPressEvent", isDown, SendMessageOptions.DontRequireReceiver);
    }

    public static void OnDragStart(bool dragSelf = true) {
        if (null != dragMsgReceiver) {
            dragMsgReceiver.SendMessage("OnDragStartEvent");
        }

        if (null != dragObj) {
            dragObj.SendMessage("OnDragStartEvent", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// A selected skill takes the drag instead of dragMsgReceiver; dragObj receives it in both
    /// cases.
    /// </summary>
    public static void OnDrag(Vector2 delta) {
        if (BattleUISkillCtrl.selectedSkillCtrl != null)
        {
            BattleUISkillCtrl.selectedSkillCtrl.DragSkill(delta);
        }
        else if (null != dragMsgReceiver) {
            dragMsgReceiver.SendMessage("OnDragEvent", delta);
        }

        if (null != dragObj) {
            dragObj.SendMessage("OnDragEvent", delta, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Ending a drag with a skill selected casts that skill. dragObj is cleared afterwards, so the
    /// next drag needs a new press.
    /// </summary>
    public static void OnDragEnd() {
        if (BattleUISkillCtrl.selectedSkillCtrl != null)
        {
            BattleUISkillCtrl.selectedSkillCtrl.PlaySkill();
        }
        else if (null != dragMsgReceiver) {
            dragMsgReceiver.SendMessage("OnDragEndEvent");
        }

        if (null != dragObj) {
            dragObj.SendMessage("OnDragEndEvent", SendMessageOptions.DontRequireReceiver);
        }
        dragObj = null;
    }

    public static void OnDragOut() {
        if (null != dragObj) {
            dragObj.SendMessage("OnDragOutEvent", SendMessageOptions.DontRequireReceiver);
        }
    }

    public static void OnZooming(float delta) {
        if (null != dragMsgReceiver) {
            dragMsgReceiver.SendMessage("OnZooming", delta);
        }
    }

    /// <summary>
    /// Fails when there is no main camera.
    /// </summary>
    static bool RaycastScene(Vector2 screenPos) {
        if (Camera.main) {
            screenPoint = screenPos;
            Ray ray = Camera.main.ScreenPointToRay(screenPoint);
            return Physics.Raycast(ray, out raycastHit);
        }

        return false;
    }

    /// <summary>
    /// Tries the Tower layer first and falls back to the nearest hit on any layer.
    /// </summary>
    static bool RaycastTowerAndOther(Vector2 screenPos)
    {
        if (Camera.main)
        {
            screenPoint = screenPos;
            Ray ray = Camera.main.ScreenPointToRay(screenPoint);
            if (!Physics.Raycast(ray, out raycastHit, Mathf.Infinity, LayerMask.GetMask("Tower"))) 
            {
                return Physics.Raycast(ray, out raycastHit);
            }
            return true;
        }
        return false;
    }

    public static bool RaycastGround(Vector2 screenPos)
    {
        if (Camera.main)
        {
            screenPoint = screenPos;
            Ray ray = Camera.main.ScreenPointToRay(screenPoint);
            if (Physics.Raycast(ray, out raycastHit, Mathf.Infinity, LayerMask.GetMask("Background")))
            {
                clickedGroundPos = raycastHit.point;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Refuses when casting is not allowed, mana is short, the actor cannot cast or is dead, the
    /// cooldown fraction is below 1, or no skill circle is shown. Summon skills must target a point
    /// inside the road area; other skills may target any point. A refused target shows a localized
    /// tip and the wrong-click effect.
    /// </summary>
    public static bool PlayHeroSkill(SkillAIBase skillAI)
    {
        if(!LevelManagerBattle.CanCastSkill())
        {
            return false;
        }
        if(skillAI.skill1.consumeMana > LevelManagerBattle.CurrentMana() 
            || skillAI.myActor.CannotCastSkill() 
            || skillAI.skill1.activeSkillCDPercent < 1f
            || !skillAI.myActor.IsAlive())
        {
            return false;
        }
       
        if(!DrawCircle.HasSkillCircle())
        {
            return false;
        }
        if(PathfindingCenter.IsPointInRoadArea(InputManager.clickedGroundPos) ||
            !skillAI.skill1.IsSummon())
        {
            
                bool success = skillAI.PlayHeroSkill(InputManager.clickedGroundPos);
                return success;
        }

        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error1"), true, "ffffff");
            PlayClickWrongEffect(InputManager.clickedGroundPos);
            return false;
        }
    }
}
