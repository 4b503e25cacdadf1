/*
 * Drives a single loading screen through static methods. Awake registers the instance and hides
 * it, Show and Hide toggle it, and the progress bar eases toward a target percentage one point per
 * frame. Progress and visibility state live in static fields shared with the registered instance,
 * and most entry points return quietly when no instance exists. When shown with textures, a
 * weighted random pick over template data chooses the tip text, the tip image and the advertising
 * image.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILoadingPanel : MonoBehaviour
{
	public GameObject bg;
	public UISlider progressBar;
	public UILabel labelTip;
	public UILabel labelDownLoad;
	public UILabel labelNotice;
	public UITextureCtrl tipTexture;
	public UITextureCtrl adTexture;

	private static float targetPercent = 0;
	private static float downloadSize = 0;
	private static bool showProgress = false;
    private static bool showTexture = false;
	private static bool showDownload = false;
	private static List<LoadingShowTemplateVO> loadingShowList;
    private static UILoadingPanel instance;
    private static float curPercent = 0;

    private void Awake()
    {
        UILoadingPanel.instance = this;
        this.gameObject.SetActive(false);
        this.progressBar.gameObject.SetActive(true);
        this.labelDownLoad.gameObject.SetActive(false);
        this.labelTip.gameObject.SetActive(true);
        this.labelNotice.gameObject.SetActive(false);
    }

    public static void Show(bool showTex)
    {
        if (instance == null)
        {
            return;
        }
        showProgress = true;
        showTexture = showTex;
        curPercent = targetPercent = 0;
        instance.gameObject.SetActive(true);
        if (showTexture)
        {
            instance.bg.SetActive(true);
            instance.tipTexture.gameObject.SetActive(true);
            instance.adTexture.gameObject.SetActive(true);
            instance.LoadTexture();
        }
        else
        {
            instance.bg.SetActive(false);
            instance.tipTexture.gameObject.SetActive(false);
            instance.adTexture.gameObject.SetActive(false);
        }
    }

    public static void Hide()
    {
        if (instance == null)
        {
            return;
        }
        showProgress = false;
        showTexture = false;
        curPercent = 0;
        instance.gameObject.SetActive(false);
        instance.tipTexture.ReleaseTexture();
        instance.adTexture.ReleaseTexture();
        instance.labelDownLoad.gameObject.SetActive(false);
    }

    private void Update()
    {
        // Each frame moves the bar one percentage point toward the target, so going from 0 to a
        // target of 60 takes 60 frames; values above 99 snap to 100.
        if (showProgress && curPercent < targetPercent)
        {
            curPercent++;
            if (curPercent > 99)
            {
                curPercent = 100;
            }
            this.progressBar.value = curPercent * 0.01f;
        }
    }

    public static void SetLoadingPercent(float cur)
    {
        // Resets both current and target progress to zero.
        curPercent = targetPercent = 0;
    }

    public static void UpdateLoadingPercent(float from, float to)
    {
        if (instance == null)
        {
            return;
        }
        targetPercent = to;
        // Only pulls the displayed value forward to the start of the new range, never back: with
        // curPercent at 30, UpdateLoadingPercent(20, 80) keeps 30 and then eases up to 80.
        if (curPercent < from)
        {
            curPercent = from;
        }
        instance.progressBar.value = curPercent * 0.01f;
    }

    public static void SetText(string tip, string notice = null)
    {
        if (instance == null)
        {
            return;
        }
        instance.labelTip.text = tip;
        if (notice == null)
        {
            instance.labelNotice.gameObject.SetActive(false);
		}
		else
		{
			instance.labelNotice.gameObject.SetActive(true);
            instance.labelNotice.text = notice;
		}
	}

	/// <summary>
	/// 需要显示的大小为 cur/total
	/// </summary>
	public static void ShowDownload(int cur, int total)
	{
        downloadSize = total;
        showDownload = (total > 0);
        // The label is activated even when total is zero, but the bar and the text are only
        // updated for a positive total.
        instance.labelDownLoad.gameObject.SetActive(true);
        if (showDownload)
        {
            // Example: cur 5242880 and total 10485760 give 50 percent and the text 5.00M/10.00M.
            curPercent = cur * 100f / downloadSize;
            instance.progressBar.value = curPercent * 0.01f;
            float size = total / 1024f / 1024f;
            float sizeCur = cur / 1024f / 1024f;
            instance.labelDownLoad.text = string.Format("{0:f2}M/{1:f2}M", sizeCur, size);
        }
    }

	public static void HideDownload()
	{
        instance.labelDownLoad.gameObject.SetActive(false);
        showDownload = false;
    }

    private void LoadTexture()
    {
        if (loadingShowList == null)
        {
            loadingShowList = new List<LoadingShowTemplateVO>(LoadingShowTemplateVODataCenter.instance.array.Length);
        }
        loadingShowList.Clear();

        int curLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        int curVipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        int curSignInDays = SignInLogic.GetSignInDays(1);
        int hasnotCharge = ChargeDataCenter.GetFirstChargeStatus() == 0 ? 1 : 0;
        int totalWeight = 0;
        int tempCnt = 0;
        // Coming from the login state, only template 10000 is a candidate; otherwise every
        // template that meets at least one of the four conditions below is added.
        if (Main.prevState == GameState.GS_LOGIN)
        {
            LoadingShowTemplateVO cur = LoadingShowTemplateVODataCenter.GetTemplateVO(10000, true);
            if (cur != null)
            {
                loadingShowList.Add(cur);
                totalWeight += cur.weight;
            }
        }
        else
        {
            foreach (var cur in LoadingShowTemplateVODataCenter.instance.array)
            {
                // A negative lower bound switches a condition off; the VIP check has only an upper
                // bound.
                tempCnt = 0;

                //Level
                if (cur.levelMin >= 0 && cur.levelMin <= curLevel && curLevel <= cur.levelMax)
                {
                    ++tempCnt;
                }
                //SignIn
                if (cur.signinTimesMin >= 0 && cur.signinTimesMin <= curSignInDays && curSignInDays <= cur.signinTimesMax)
                {
                    ++tempCnt;
                }
                //Vip
                if (cur.vipMax >= 0 && curVipLevel <= cur.vipMax)
                {
                    ++tempCnt;
                }
                //HasNotCharge
                if (cur.hasnotRecharged >= 0 && hasnotCharge == cur.hasnotRecharged)
                {
                    ++tempCnt;
                }

                if (tempCnt > 0)
                {
                    loadingShowList.Add(cur);
                    totalWeight += cur.weight;
                }
            }
        }
        LoadingShowTemplateVO selectedShow = null;
        // Weighted pick: rand falls in 1..totalWeight and each candidate owns the next block of
        // that range. With weights 3 and 5, rand 1-3 picks the first and 4-8 the second.
        int rand = Random.Range(1, totalWeight + 1);
        totalWeight = 0;
        for (int i = 0; i < loadingShowList.Count; i++)
        {
            selectedShow = loadingShowList[i];
            if (totalWeight + 1 <= rand && rand <= totalWeight + selectedShow.weight)
            {
                break;
            }
            totalWeight += selectedShow.weight;
            selectedShow = null;
        }
        // Reached when nothing qualified: Random.Range(1, 1) returns 1 and the loop has no
        // candidate to match it.
        if (selectedShow == null)
        {
            Debug.LogError("No loading show found, It should not happen!");
            return;
        }
        if (selectedShow.tipID == 0)
        {
            // The integer Random.Range excludes its upper bound, so the tip ID falls in
            // 1..Length-1. It is written back into the template, so later loads of the same
            // template reuse that tip.
            selectedShow.tipID = Random.Range(1, LoadingTipsTemplateVODataCenter.instance.array.Length);
        }
        LoadingTipsTemplateVO tip = LoadingTipsTemplateVODataCenter.GetTemplateVO(selectedShow.tipID, true);
        //Tips
        labelTip.text = StormLocalization.Get(tip.desID);
        if (this.tipTexture != null)
        {
            if (tip.textureID > 0)
            {
                this.tipTexture.SetTexture(tip.textureID);
            }
            else
            {
                // Clears any image left over from a previous tip that had one.
                this.tipTexture.ReleaseTexture();
            }
        }

        //Texture
        if (this.adTexture != null)
        {
            this.adTexture.SetTexture(selectedShow.advertisingID);
        }
    }

}
