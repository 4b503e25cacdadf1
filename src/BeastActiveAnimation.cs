/*
 * Plays a timed activation sequence for a beast. It waits, hides the soul objects and lines, and
 * fades out the current texture. It then reveals five souls one by one with an effect just ahead
 * of each, shows the lines, plays the activation effect, shows the new texture and fires a finish
 * callback. Play resets the state and enables the component, and Update moves on when timer passes
 * the current stage's duration. ChangeStatus zeroes timer, so each duration counts from the start
 * of its own stage.
 */
using UnityEngine;
public class BeastActiveAnimation : MonoBehaviour 
{
	public enum EmMyStatus
	{
		None = 0,
		Prepaire,
		HideSouls,
		HideCurTexture,
		ShowSouls,
		ShowSoulLine,
		ShowBeastActiveEffect,
		ShowNewTexture,
		End,
	}

	public GameObject[] soulArray;
	public GameObject[] lineArray;

	public UITexture curTexutre;
	public UITexture newTexutre;

	public UIParticleEffect[] soulShowEffect;//灵骨展示特效
	public UIParticleEffect beastShowEffect;//神兽激活特效

	//从开始到现在需要的时间 每个阶段都会设置一次timer为0
	public float prepaireTime; //准备时间
	public float hideSoulTime;//圣兽灵魂骨隐藏时间
	public float curTextureHideTime;//当前圣兽形象隐藏时间
	public float eachSoulShowTime;//单个灵魂骨显时间
	public float soulEffectAdvanceTime;//原当前灵魂骨显示动画状态持续时间=eachSoulShowTime-soulEffectAdvanceTime
	public float soulLineShowTime;//灵魂骨连线显示时间
	public float beastEffectShowTime;//圣兽激活特效显示时间
	public float newTextureShowTime;//新圣兽形象显示时间
	public float endTime;//完结时间

	private float timer;

	private VoidDelegate onAnimatinPlayFinished;

	private EmMyStatus myStatus = EmMyStatus.None;
	private int visiableSoulCount;//当前可见数量
	private bool[] isSoulShowEffectPlayed = new bool[5];

	public bool isPlaying
	{
		get
		{
			return (myStatus != EmMyStatus.None);
		}
	}

	// Use this for initialization
	void Start () 
	{
	}

	
	void Update () 
	{
		// Caps each step at 0.04 s, so a 0.1 s hitch advances timer by only 0.04.
		float deltaTime = 0.04f;
		if (Time.deltaTime < 0.04f)
		{
			deltaTime = Time.deltaTime;
		}
		
		timer += deltaTime;
		float alpha = 0f;
		
		switch (myStatus)
		{
		case EmMyStatus.Prepaire:
			if (timer >= prepaireTime)
			{
				ChangeStatus(EmMyStatus.HideSouls);
			}
			break;
		case EmMyStatus.HideSouls:
			if (timer >= hideSoulTime)
			{
				ChangeStatus(EmMyStatus.HideCurTexture);
			}
			break;
		case EmMyStatus.HideCurTexture:
			alpha = 0f;
			if (timer < curTextureHideTime)
			{
				// Linear fade: a duration of 0.5 and a timer of 0.2 give alpha 1 - 0.4 = 0.6.
				alpha = 1 - timer / curTextureHideTime;
			}
			else
			{
				ChangeStatus(EmMyStatus.ShowSouls);
			}
			curTexutre.alpha = alpha;
			break;
		case EmMyStatus.ShowSouls:
			// The effect leads its soul: eachSoulShowTime 1 and advance 0.3 play the effect at 0.7
			// s and show the soul at 1 s. The flag keeps each effect to one start across those
			// frames.
			if (timer >= eachSoulShowTime - soulEffectAdvanceTime)
			{ 
				if(!isSoulShowEffectPlayed[visiableSoulCount])
				{
					isSoulShowEffectPlayed[visiableSoulCount] = true;
					soulShowEffect[visiableSoulCount].Play();
				}
			}
			if (timer >= eachSoulShowTime)
			{
				soulArray[visiableSoulCount++].SetActive(true);
				// Reset here rather than through ChangeStatus, so each soul's interval counts from
				// the previous soul while the stage stays ShowSouls.
				timer = 0f;
			}

			if (visiableSoulCount == 5)
			{
				ChangeStatus(EmMyStatus.ShowSoulLine);
			}
			break;
		case EmMyStatus.ShowSoulLine:
			if (timer >= soulLineShowTime)
			{
				for(int i = 0; i < lineArray.Length; ++i)
				{
					lineArray[i].SetActive(true);
				}
				ChangeStatus(EmMyStatus.ShowBeastActiveEffect);
			}
			break;
		case EmMyStatus.ShowBeastActiveEffect:
			if (timer >= beastEffectShowTime)
			{
				beastShowEffect.Play();
				ChangeStatus(EmMyStatus.ShowNewTexture);
			}
			break;
		case EmMyStatus.ShowNewTexture:
			if (timer >= newTextureShowTime)
			{
				newTexutre.alpha = 1f;
				ChangeStatus(EmMyStatus.End);
			}
			break;
		case EmMyStatus.End:
			if (timer >= endTime)
			{
				// The state becomes None before the callback runs, so isPlaying already reads
				// false inside it. Disabling the component afterwards stops Update until Play
				// enables it again.
				ChangeStatus(EmMyStatus.None);
				if (onAnimatinPlayFinished != null)
				{
					onAnimatinPlayFinished();
				}
				this.enabled = false;
			}
			break;
			
		}
	
	}

	void ChangeStatus(EmMyStatus newStatus)
	{
		// Entering HideSouls hides every soul and each line with a matching index. It also
		// restarts the count that ShowSouls uses as its index.
		if (newStatus == EmMyStatus.HideSouls)
		{
			for (int i = 0; i < soulArray.Length; i++)
			{
				soulArray[i].SetActive(false);
				if(i < lineArray.Length)
				{
					lineArray[i].SetActive(false);
				}
			}
			
			visiableSoulCount = 0;
		}
		
		myStatus = newStatus;
		timer = 0f;
	}

	public void Play(VoidDelegate playEndCallback)
	{
		timer = 0f;
		myStatus = EmMyStatus.Prepaire;
		this.enabled = true;
		newTexutre.alpha = 0f;
		
		onAnimatinPlayFinished = playEndCallback;
		for(int i = 0; i < isSoulShowEffectPlayed.Length; ++i)
		{
			isSoulShowEffectPlayed[i] = false;
		}
	}
	public void Play(VoidDelegate playEndCallback, UITexture curTex , UITexture newTex)
	{
		curTexutre = curTex;
		newTexutre = newTex;
		Play(playEndCallback);
	}

}
