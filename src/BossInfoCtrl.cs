/*
 * Drives a boss HP bar that is split into bossHpNum stacked layers. InitBossHp starts a fill-up
 * animation that Update advances over BOSS_HP_INIT_DURATION. SetBossHp clamps the new HP and
 * redraws the bar. When HP drops, a half-transparent shallow bar drains from the old percentage
 * toward the new one. Both renderers turn a percentage into a layer index, a fill amount and a
 * color taken in cycle from spriteColor. After ReadyToHide, the object deactivates once the
 * shallow bar has drained to an empty bar.
 */
using UnityEngine;

public class BossInfoCtrl : MonoBehaviour
{
	public const float BOSS_HP_INIT_DURATION = 3.0f;
	/// <summary>
	/// The fraction of total HP the shallow bar drains per second; at 0.2, draining a full bar
	/// takes 5 s.
	/// </summary>
	public const float SHALLOW_SPEED = 0.2f;
	
	public UISprite foreground;
	public UISprite foregroundBack;
	public UISprite foregroundShallow;
	public UISprite backGround;
	public UISprite bossIcon;
	public UILabel bossName;
	public UILabel lastNumLabel;
	public GameObject lightEffect;
	
	/// <summary>
	/// Layer colors, reused cyclically by layer index modulo the array length.
	/// </summary>
	public static Color[] spriteColor = new Color[]
	{
		new Color(1.0f, 0.105882354f, 0.0f),
		new Color(1.0f, 0.77254903f, 0.0f),
		new Color(0.39607844f, 0.8666667f, 0.0f)
	};
	
	private int bossHpNum = 1; //Boss血条数目
	private float foregroundX;
	private bool animate = false; //前景是否有滑动过渡动画
	private bool toHide = false; //准备进入隐藏状态
	private float bossHpPercent; //Boss当前剩余HP占总HP的百分比
	private float bossHpPercentShallow; //Boss之前剩余HP占总HP的百分比
	private long bossMaxHp;
	private long bossCurHp;
	private float animateInitTimer = 0f;
	
	public int foregroundWidth = 370; //前景的宽度
	
	/************************************ public methods ***************************************/
	public void RemoveData()
	{
		// Stops the fill animation and zeroes the percentage. Disabling the shallow bar also snaps
		// its percentage to 0.
		animateInitTimer = 0f;
		bossHpPercent = 0f;
		EnableBossHpShallow(false);
	}
	
	void Start()
	{
		// Caches the bar's left x and pixel width so the light effect can follow the fill edge.
		foregroundX = foreground.transform.localPosition.x;
		foregroundWidth = foreground.width;
	}
	
	//设置准备隐藏状态
	public void ReadyToHide()
	{
		toHide = true;
	}
	
	//Update is called once per frame
	void Update()
	{
		//shallow血条过度动画
		if(animate)
		{
			bossHpPercentShallow -= SHALLOW_SPEED * Time.deltaTime;

			if(bossHpPercentShallow <= bossHpPercent)
			{
				// Hides only once the drain has reached an empty bar after ReadyToHide was called.
				if(toHide && bossHpPercent <= 0)
				{
					gameObject.SetActive(false);
				}
				EnableBossHpShallow(false);
			}
			else
			{
				ShowBossHpShallow();
			}
		}
		
		//Boss血条初始化计时
		if(animateInitTimer > 0)
		{
			animateInitTimer -= Time.deltaTime;
			// The percentage rises linearly from 0 to 1; with 1.5 s left out of 3 it is 0.5.
			bossHpPercent = (BOSS_HP_INIT_DURATION - animateInitTimer) / BOSS_HP_INIT_DURATION;
			
			float bossCheckHp = bossMaxHp * bossHpPercent;
			//若伤害比初始化的血条长度还大则以实际值为准
			if(bossCheckHp > bossCurHp)
			{
				bossHpPercent = (float)bossCurHp / bossMaxHp;
				animateInitTimer = 0;
			}
			ShowBossHp();
			
			if(animateInitTimer <= 0)
			{
				animateInitTimer = 0;
				lightEffect.SetActive(false);
			}
			else
			{
				// Puts the light at the fill edge: the cached left x plus fillAmount times the
				// width.
				lightEffect.transform.localPosition = new Vector3(foregroundX + foreground.fillAmount * foregroundWidth, 0, 0);
			}
		}
	}
	
	//使能shallow血条过渡动画
	private void EnableBossHpShallow(bool enable)
	{
		animate = enable;
		//若无过渡，则直接更新至当前血量
		if(!enable)
		{
			// While there is no drain, the shallow percentage follows the real one, so the next
			// drop drains from the current value.
			bossHpPercentShallow = bossHpPercent;
			ShowBossHpShallow();
		}
		foregroundShallow.gameObject.SetActive(enable);
	}
	
	//渲染shallow血条
	private void ShowBossHpShallow()
	{
		// Same layer math as ShowBossHp, applied to the shallow percentage, with a negative layer
		// clamped to 0.
		float bhp = bossHpNum * bossHpPercentShallow;
		int bnum = (int)bhp;
		bhp -= bnum;
		if(bhp == 0)
		{
			bhp = 1f;
			bnum--;
		}
		if(bnum < 0)
		{
			bnum = 0;
		}
		foregroundShallow.color = spriteColor[bnum % spriteColor.Length];
		foregroundShallow.alpha = 0.5f;
		foregroundShallow.fillAmount = bhp;
	}
	
	//渲染血条
	private void ShowBossHp()
	{
		// For example, with 3 layers at 50%, bhp is 1.5, so the layer index is 1 and the fill is
		// 0.5. At 100%, bhp is 3, the fraction is 0, and it becomes layer 2 shown full. At 0% the
		// index drops to -1 and the foreground is hidden.
		float bhp = bossHpNum * bossHpPercent;
		int bnum = (int)bhp;
		bhp -= bnum;
		if(bhp == 0)
		{
			bhp = 1f;
			bnum--;
		}
		
		if(bnum < 0)
		{
			foreground.gameObject.SetActive(false);
			bnum = 0;
		}
		else
		{
			foreground.gameObject.SetActive(true);
		}
		if(lastNumLabel != null)
		{
			// Shows the count of remaining layers, so layer index 1 shows x2.
			lastNumLabel.text = "x" + (bnum + 1).ToString();
		}
		
		foreground.color = spriteColor[bnum % spriteColor.Length];
		foreground.fillAmount = bhp;
		if(bnum > 0)
		{
			foregroundBack.gameObject.SetActive(true);
			// The back sprite takes the color of the layer beneath, so it shows through the
			// unfilled part of the current layer.
			foregroundBack.color = spriteColor[(bnum - 1) % spriteColor.Length];
		}
		else
		{
			foregroundBack.gameObject.SetActive(false);
		}
	}
	
	/*************************** business methods ***************************/  
	public void SetBossHp(long maxHp, long curHp)
	{
		// Clamps curHp to the range 0 to maxHp before the percentage is taken.
		if(curHp < 0)
		{
			curHp = 0;
		}
		else if(curHp > maxHp)
		{
			curHp = maxHp;
		}
		bossCurHp = curHp;
		bossMaxHp = maxHp;
		bossHpPercent = (float)curHp / maxHp;
		
		ShowBossHp();
		
		// A drop starts the drain; equal or higher HP snaps the shallow bar to the current value.
		if(bossHpPercentShallow <= bossHpPercent)
		{
			EnableBossHpShallow(false);
		}
		else if(bossHpPercentShallow > bossHpPercent)
		{
			EnableBossHpShallow(true);
		}
	}
	
	//Boss血条初始化
	public void InitBossHp(long maxHp, int num, string name)
	{
		toHide = false;
		
		bossCurHp = bossMaxHp = maxHp;
		bossHpNum = num;
		
		// Resetting to 0 stops a drain left over from the previous boss from carrying over.
		bossHpPercentShallow = 0; //重新初始化boss血条时把shallow血条也重置
		EnableBossHpShallow(false);
		if(lastNumLabel != null)
		{
			lastNumLabel.text = "*1";
		}
		
		//设置初始化参数
		bossName.text = StormLocalization.Get(name);
		// bossHpPercent is not set here; Update computes it each frame from the timer.
		animateInitTimer = BOSS_HP_INIT_DURATION;
		foreground.fillAmount = 0;

		lightEffect.SetActive(true);
	}
}
