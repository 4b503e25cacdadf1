/*
 * Acts as the point that enemies try to reach. Each frame it scans the battle's enemy list and
 * tells every moving path enemy within range that it has arrived. Arriving enemies then call
 * PlayOnHurt, which lowers this point's hit points and the static heart counter, refreshes the
 * life bar and plays hurt effects. When hit points reach zero, it reports a loss, fades out over
 * one second and stops updating.
 */
using UnityEngine;

public class EndPointAI : ActorAIBase
{
    //所有敌人探测到进入Point的半径（半径结束，隐藏消失）
    public static int END_POINT_RANGE = 200;

    public static SafeInt maxHeart = 10;
    /// <summary>
    /// These are static, so every end point shares one heart value; InitData resets it from the
    /// wave's end HP.
    /// </summary>
    public static SafeInt heart = 10;

    public float guardAngle = -180f;
    public void Init(int endPointId)
	{

        InitData(endPointId);

        LoadActorAsset(endPointId);
	}

    protected override void InitData(int actorId)
    {
        base.InitData(actorId);

        actorInfoBackUp.myId = actorInfo.myId = actorId;
        heart = LevelManagerBattle.waveData.endHP;
        // Hit points come from the same wave value as heart, so both start equal.
        actorInfo.curHp = actorInfo.maxHp = LevelManagerBattle.waveData.endHP;
        actorHeight = 250;
    }

    protected override void InitAtt()
    {
        //调整朝向
        this.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        //设置动画等
        ChangeState(ActorStatus.Idle);
        base.InitAtt();

        // Draws the life bar only after the base setup has run.
        ShowLife();
    }


    public void StartBattle()
    {
        // Turns to guardAngle once the battle starts; InitAtt has already faced it 180 degrees
        // about the up axis.
        FaceToAngle(guardAngle);
        ShowLife();
    }

    protected override void Update()
    {
        // Runs the timer, state and turning steps before the enemy scan, so arrivals in this frame
        // are handled after this frame's state update.
        UpdateTimer();
        UpdateState();
        UpdateTurnActor();

        CheckEnemyInCircle();
    }


    private void CheckEnemyInCircle()
    {
        var pathList = LevelManagerBattle.GetEnemyList();
        //检测怪物碰撞结束点
        foreach (ActorAIBase actor in pathList)
        {
            // A hero tempted to the enemy side is in the list too; it walks no path.
            EnemyAI pAI = actor as EnemyAI;
            //检测到怪物 则调用伤害
            if (pAI != null && pAI.IsMoving() && CheckPointInRange(pAI.transform.position, this.transform.position, END_POINT_RANGE))
            {
                // This is called again on each frame that the enemy is still moving inside the
                // range.
                pAI.ReachEndPoint(this);
            }
        }
    }




    /// <summary>
    /// Checks a circle on the XZ plane only, ignoring height, and tries the cheap tests first.
    /// </summary>
    public bool CheckPointInRange(Vector3 aimpos, Vector3 oPos, int range)
    {
        float distanceX = Mathf.Abs(aimpos.x - oPos.x);
        float distanceZ = Mathf.Abs(aimpos.z - oPos.z);

        // If dx + dz is already under range, the point is inside the circle and no squaring is
        // needed.
        if (distanceX + distanceZ < range)
        {
            return true;
        }
        // If either axis alone is over range, the point is outside the circle.
        if (distanceX > range || distanceZ > range)
        {
            return false;
        }
        // This exact test covers the remaining band; for example, dx 150, dz 100 and range 200
        // give 32500, which is under 40000, so the point is in range.
        if (distanceX * distanceX + distanceZ * distanceZ > range * range)
        {
            return false;
        }

        return true;
    }

    protected override void UpdateDisappear()
    {
        // Alpha falls from 1 to 0 as stateTimer goes from 0 to 1 second.
        this.SetAlpha(1.0f - stateTimer);

        if(stateTimer > 1.0f)
        {
            this.HideActorObject();
            // Once the point is hidden, further updates stop.
            canUpdate = false;
        }
    }

    public bool PlayOnHurt(int damage)
    {
        TDDebug.LogAI("EndPoint PlayOnHurt " + damage , DebugLevel.Info);
        actorInfo.curHp -= damage;
        // heart only moves down to match the hit points and is never raised here.
        if (heart > actorInfo.curHp)
        {
            heart = (int)actorInfo.curHp;
        }

        AudioMgr.PlaySound(10000);
        LevelManagerBattle.ShowEndPointHurtEffect();

        ShowLife();
        // Returns false when this hit destroyed the point and true when the point survives; the
        // caller uses this to tell whether the enemy gets away.
        if (actorInfo.curHp <= 0)
        {
            LevelManagerBattle.instance.WinLose(false);
            ChangeState(ActorStatus.Disappear);

            EffectController.PlayEffect(70022, this, EffectPlayType.RELEASE);
            //播放 破碎的销毁效果
            return false;
        }


        ChangeState(ActorStatus.BeHurt);
        EffectController.PlayEffect(70021, this, EffectPlayType.RELEASE);
        return true;
    }

    public void ShowLife()
    {
        if (HpSliderMgr.instance != null)
        {
            HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.curHp, actorInfo.maxHp, 300, ESliderType.SliderEndPointHp);
        }
    }

    void OnMouseClickEvent()
    {
        if (curState == ActorStatus.Idle)
        {
            // Plays one of three sounds, chosen by the frame count modulo 3.
            AudioMgr.PlaySound(10001 + Time.frameCount % 3);
        }
    }

}
