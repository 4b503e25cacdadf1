/*
 * Plays a sequence of TweenData steps under one tweener. Each step starts when the elapsed part of
 * duration passes the summed durations of the steps before it. For example, steps of 1 and 2
 * seconds in a 3-second TweenArray start at 0 and at 1 second.
 */
using UnityEngine;

public class TweenArray : UITweener 
{
	public TweenData[] tweenArray;
	private int index;
	
	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (factor == 1 && index >= tweenArray.Length) 
		{
			enabled = false;
		}

        if (index == -1 && tweenArray.Length > 0)
        {
			index++;
			tweenArray[index].Begin();
		}
		

		float temp = duration * factor;
        float total = 0;

        for (int i = 0; i <= index; i++) 
		{
            total += tweenArray[i].duration;
		}

        if (temp >= total && index + 1 < tweenArray.Length) 
		{
			index++;
			tweenArray[index].Begin();
		}
	}

	public static TweenArray Begin (GameObject go, float duration,params TweenData[] tweens)
	{
        TweenArray comp = UITweener.Begin<TweenArray>(go, duration);
        comp.index = -1;
		comp.tweenArray = tweens;
        // With no steps or no duration it jumps to the end state and disables itself.
        if (duration <= 0 || tweens.Length <= 0)
        {
            comp.Sample(1, true);
            comp.enabled = false;
        }
		return comp;
	}

}
