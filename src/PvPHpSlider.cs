/*
 * Drives an HP bar made of two sprites: the foreground jumps straight to the new width, while a
 * half-transparent shadow behind it shrinks down to meet it. InitHp only sets the label and flags
 * a reset. The next Update records the full width, fills both sprites and replays any SetHp call
 * that arrived before that width was known. SetHp clamps the value, resizes the foreground and
 * starts the shadow animation that Update then runs.
 */
using System;
using UnityEngine;

public class PvPHpSlider : MonoBehaviour
{
	public const float CHANGE_SPEED = 1;
	
	public UISprite foreground;
	public UISprite foregroundShadow;
	public UILabel hpNumber;
	
	bool animate;
	bool initHP;
	int defaultWidth;
	int minWidth;
	
	int shadowWidth;
	int currentWidth;
	
	bool delayedSetHp;
	long delayedMaxHp, delayedCurHp;
	
	public void RemoveData()
	{
		animate = false;
		defaultWidth = 0;
	}
	
	private void Awake()
	{
		minWidth = foreground.minWidth;
		foregroundShadow.alpha = 0.5f;
	}
	
	private void Update()
	{
		if (initHP)
		{
			initHP = false;
			
			if (defaultWidth == 0)
			{
				defaultWidth = foreground.width;
			}
			
			shadowWidth = currentWidth = defaultWidth;
			
			SetWidth(foreground, currentWidth);
			SetWidth(foregroundShadow, shadowWidth);
			
			if (delayedSetHp)
			{
				SetHp(delayedMaxHp, delayedCurHp);
				delayedSetHp = false;
			}
		}
		
		if (animate)
		{
			// The shadow shrinks by CHANGE_SPEED full widths per second. With defaultWidth 200 at
			// 60 fps, that is (int)(0.0167*200) = 3 pixels per frame, and it snaps to the
			// foreground and stops when it reaches it.
			shadowWidth -= (int)(Time.deltaTime * CHANGE_SPEED * defaultWidth);
			if (shadowWidth <= currentWidth)
			{
				shadowWidth = currentWidth;
				animate = false;
			}
			SetWidth(foregroundShadow, shadowWidth);
		}
	}
	
	public void SetWidth(UISprite sprite, int w)
	{
		if (w == 0)
		{
			sprite.gameObject.SetActive(false);
		}
		else
		{
			sprite.gameObject.SetActive(true);
		}
		
		if (w > minWidth)
		{
			sprite.type = UIBasicSprite.Type.Sliced;
			sprite.width = w;
		}
		else
		{
			sprite.type = UIBasicSprite.Type.Simple;
			sprite.width = w;
		}
	}
	
	public void SetHp(long maxHp, long curHp)
	{
		if (defaultWidth == 0)
		{
			//尚未初始化
			delayedMaxHp = maxHp;
			delayedCurHp = curHp;
			delayedSetHp = true;
			return;
		}
		
		if (curHp < 0)
		{
			curHp = 0;
		}
		if (curHp > maxHp)
		{
			curHp = maxHp;
		}

        hpNumber.text = MUtils.FormatNumber(curHp);
		
		// Scales HP into pixels: max 1000, cur 250 and width 200 give 250*200/1000 = 50.
		currentWidth = (int)(curHp * defaultWidth / maxHp);
		SetWidth(foreground, currentWidth);
		
		animate = true;
	}
	
	public void InitHp(long maxHp)
	{
		if (maxHp <= 0)
		{
			Debug.LogError("InitHp: maxHp=" + maxHp);
			maxHp = 1000;
		}

        hpNumber.text = MUtils.FormatNumber(maxHp);
		animate = false;
		
		initHP = true;
	}
}
