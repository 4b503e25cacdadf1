/*
 * Animates one card of the rank-up screen in three timed phases: it falls from its start to
 * collidePos, springs back along springCurve, then slides from collidePos to exchangePos. Each
 * phase advances a shared timer, and ChangeStatus resets it to zero on every switch. Instances
 * with canSendMsg set report the collision and the end of the exchange to rankupPanel.
 */
using UnityEngine;

public class ArenaRankUpItemCollideAnimation : MonoBehaviour
{
    private enum EmMyStatus
    {
        none,
        falldown,
        spring,
        exchange
    }

    public float falldownTime;
    public float springTime;
    public float exchangeTime;
    public Vector3 collidePos;
    public Vector3 exchangePos;
    public AnimationCurve springCurve;
    public bool canSendMsg = false;
    [HideInInspector]
    public ArenaRankUpPanel rankupPanel;


    private float timer;
    private EmMyStatus myStatus = EmMyStatus.none;
    private Vector3 falldownStartPos;

    //测试用版块
    public bool testBtn = false;

    //跳帧用
    private float _deltaTime
    {
        get
        {
            // Caps each frame's step at 0.04 seconds, so a 0.1 second frame advances the timer by
            // only 0.04.
            return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
        }
    }

    void Start()
    {

    }

    void Update()
    {
        //测试用地方
        if (testBtn)
        {
            Play();
            testBtn = false;
        }
            

        if (myStatus == EmMyStatus.none)
        {
            return;
        }

        if (myStatus == EmMyStatus.falldown)
        {
            timer += _deltaTime;
            float posRatio = 1f;
            
            if (timer < falldownTime)
            {
                posRatio = timer / falldownTime;
            }
            else
            {
                // The frame that ends this phase still uses ratio 1, so the card sits exactly on
                // collidePos when the collision is reported.
                OnCollide();
                ChangeStatus(EmMyStatus.spring);
            }
            
            transform.localPosition = Vector3.Lerp(falldownStartPos, collidePos, posRatio);
        }
        else if (myStatus == EmMyStatus.spring)
        {
            timer += _deltaTime;
            float posRatio = 1;

            if (timer < springTime)
            {
                posRatio = timer / springTime;
            }
            else
            {
                ChangeStatus(EmMyStatus.exchange);
            }

            // The curve's value is the blend between the start and collidePos; a curve ending at 0
            // returns the card to its start.
            transform.localPosition = Vector3.Lerp(falldownStartPos, collidePos, springCurve.Evaluate(posRatio));
        }
        else if (myStatus == EmMyStatus.exchange)
        {
            timer += _deltaTime;
            float posRatio = 1f;
            
            if (timer < exchangeTime)
            {
                posRatio = timer / exchangeTime;
            }
            else
            {
                OnExchangeFinished();
                ChangeStatus(EmMyStatus.none);
            }

            // The exchange always starts from collidePos, wherever the spring phase ended.
            transform.localPosition = Vector3.Lerp(collidePos, exchangePos, posRatio);
        }
    }

    private void ChangeStatus(EmMyStatus newStatus)
    {
        myStatus = newStatus;
        timer = 0;
    }

    private void OnCollide()
    {
        if (canSendMsg)
        {
            rankupPanel.OnCollided();
        }
    }

    private void OnExchangeFinished()
    {
        if (canSendMsg)
        {
            rankupPanel.OnExhanged();
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public void Play()
    {
        // The current position becomes the fall start, so callers reset the position before Play,
        // as ArenaRankUpPanel does.
        falldownStartPos = transform.localPosition;
        myStatus = EmMyStatus.falldown;
        timer = 0;
    }
}
