/*
 * Calls a delegate when its tween reaches the end, giving a timed callback on a GameObject; a
 * duration of zero or less jumps straight to the end and disables the tweener.
 */
using UnityEngine;

public class TweenFunction : UITweener 
{
	public delegate void handlefunc();
	public handlefunc func;
	
	bool isFuncExcute;
	
	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (factor >= 1) 
		{
			if(isFuncExcute)
                return;
			func();
		}
	}


    public static TweenFunction Begin(GameObject go, float duration, handlefunc func)
    {
        TweenFunction comp = UITweener.Begin<TweenFunction>(go, duration);
        comp.func = func;
        if (duration <= 0)
        {
            comp.Sample(1, true);
            comp.enabled = false;
        }
        return comp;
    }

}
