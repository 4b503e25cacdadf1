/*
 * Mana gauge that sets the water-level shader and the mana text, and animates energy balls flying
 * from scene positions toward the gauge. ShowManaBall takes an inactive ball from the pool, or
 * creates one, and aims it at a point near the gauge. Update steps the balls, credits mana through
 * LevelManagerBattle.ChangeMana when a ball arrives, and plays a pooled particle effect at that
 * point. It also returns finished effects to the pool. Positions are converted between the main
 * camera and the UI camera that renders this object's layer.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnergySliderCtrl : MonoBehaviour
{
    public const int WARNING_MANA = 20;
    public UILabel slederText;
    public MeshRenderer waterRenderer;
    public MeshRenderer borderRenderer;
    public GameObject glint;
    public GameObject prefabEnergyBall;
    public GameObject prefabHuiLanEffect;
    private List<EnergyBallCtrl> energyBallList = new List<EnergyBallCtrl>();
    private List<ParticleSystem> huiLanList = new List<ParticleSystem>();
    private Camera uiCamera;

    void Awake()
    {
        if (uiCamera == null)
        {
            // Finds the camera that renders this gauge's layer, used for screen and UI
            // conversions.
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
    }

    public void Clear()
    {
        foreach (EnergyBallCtrl energyBall in energyBallList)
        {
            energyBall.gameObject.SetActive(false);
        }
        foreach (ParticleSystem hui in huiLanList)
        {
            hui.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        foreach (EnergyBallCtrl energyBall in energyBallList)
        {
            // Stops at the first arrival, so balls later in the list are not stepped that frame
            // and at most one arrival is credited per frame.
            if (energyBall.UpdateStep())
            {
                LevelManagerBattle.ChangeMana(energyBall.manaValue);
                ShowHuiLanEffect(energyBall.posTo);
                break;
            }
        }
        foreach (ParticleSystem hui in huiLanList)
        {
            // An effect that has stopped playing is deactivated so it can be reused.
            if (hui.gameObject.activeInHierarchy && !hui.isPlaying)
            {
                hui.gameObject.SetActive(false);
            }
        }
    }

    public void ShowHuiLanEffect(Vector3 pos)
    {
        if (prefabHuiLanEffect == null)
        {
            Debug.LogError("ShowHuiLanEffect: HuiLan's prefab is not set.");
            return;
        }
        // Reuses the first inactive effect before creating a new one.
        foreach (ParticleSystem e in huiLanList)
        {
            if (!e.gameObject.activeInHierarchy)
            {
                e.transform.position = GetUIPos(pos);
                e.gameObject.SetActive(true);
                return;
            }
        }
        GameObject huiLan = Instantiate(prefabHuiLanEffect, GetUIPos(pos), Quaternion.identity) as GameObject;
        huiLan.transform.parent = transform;
        ParticleSystem body = huiLan.GetComponent<ParticleSystem>();
        // The new effect gets a ParticleLayerControl with slederText as its dependRenderObj.
        ParticleLayerControl control = huiLan.AddComponent<ParticleLayerControl>();
        control.dependRenderObj = slederText;
        huiLanList.Add(body);
    }

    public Vector3 GetUIPos(Vector3 pos)
    {
        if (Camera.main == null || uiCamera == null)
        {
            // Without both cameras, the effect is placed at the world origin.
            return Vector3.zero;
        }

        // Converts main-camera world position to screen position, then to UI-camera world
        // position, keeping the gauge's z.
        Vector3 po = Camera.main.WorldToScreenPoint(pos);
        Vector3 retPos = uiCamera.ScreenToWorldPoint(po);
        retPos.z = transform.position.z;

        return retPos;
    }

    public void ShowManaBall(Vector3 posFrom, int mana)
    {
        if (prefabEnergyBall == null)
        {
            Debug.LogError("ShowManaBall: EnergyBall's prefab is not set.");
            return;
        }

        EnergyBallCtrl ball = null;
        foreach (EnergyBallCtrl item in energyBallList)
        {
            if (!item.gameObject.activeInHierarchy)
            {
                ball = item;
                break;
            }
        }
        if (ball == null)
        {
            // The pool grows when every ball is in flight.
            ball = CreateEnergyBall(posFrom);
        }
        else
        {
            ball.transform.position = posFrom;
        }
        // The target is in main-camera world space, so the ball flies in the scene rather than in
        // UI space.
        ball.Init(posFrom, GetScenePos(posFrom), mana);
    }

    public EnergyBallCtrl CreateEnergyBall(Vector3 posFrom)
    {
        GameObject o = Instantiate(prefabEnergyBall, posFrom, Quaternion.identity) as GameObject;
        o.transform.parent = transform;
        EnergyBallCtrl ball = o.AddComponent<EnergyBallCtrl>();
        energyBallList.Add(ball);

        return ball;
    }

    public Vector3 GetScenePos(Vector3 posFrom)
    {
        Vector3 posFromScreen = Camera.main.WorldToScreenPoint(posFrom);
        // The gauge's screen position, jittered by up to 30 pixels; the jittered z is overwritten
        // next.
        Vector3 posTo = uiCamera.WorldToScreenPoint(transform.position) + Random.insideUnitSphere * 30f;
        // Uses half the source's depth from the camera, so the target lies nearer the camera than
        // the source.
        posTo.z = posFromScreen.z * 0.5f;
        Vector3 posToScene = Camera.main.ScreenToWorldPoint(posTo);

        return posToScene;
    }

    public void SetSlider(float max, float cur)
    {
        if (glint != null)
        {
            // The glint shows only when the gauge is full.
            glint.SetActive(cur >= max);
        }

        // The shader receives the fill fraction; 30 of 100 gives 0.3.
        waterRenderer.material.SetFloat("_WaterLevel", cur / max);
        if (slederText != null)
        {
            // Below WARNING_MANA the numbers are wrapped in NGUI red color markup and the border
            // turns red.
            if (cur < WARNING_MANA)
            {
                slederText.text = string.Format("[ff0000]{0}[-]/{1}", cur, max);
                borderRenderer.material.SetColor("_MainColor", Color.red);
            }
            else
            {
                slederText.text = string.Format("{0}/{1}", cur, max);
                borderRenderer.material.SetColor("_MainColor", new Color(0.06f, 0.623f, 0.803f));
            }
        }
    }

    public void InitSliderLenth(int num)
    {
    }
}
