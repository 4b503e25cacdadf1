using UnityEngine;

// The script will be executed both in editor and in run time. 
// This way we could implement a in app hint in Editor without 
// the need for extra tool scripts.
// However be aware that in this mode script's life cycle is subtly different,
// for instance Awake() and Update() won't be called till you hit the Play button.
[ExecuteInEditMode]
public class HeroStarQualityCtrl : MonoBehaviour 
{
	public EnumPivot	pivot;
	public float		gap;
	public GameObject[]	stars;

	public GameObject bgImage;

	private bool isInited = false;

	public void SetStar(int starNum)
	{
		// Lays out all stars once on first use so every slot has a position before any get hidden.
		if(!this.isInited)
		{
			this.isInited = true;
			this.Align(stars.Length);
		}

		if(bgImage != null)
		{
			bgImage.SetActive(starNum > 0);
		}
		
		// Left, top and center pivots fill from the first star, right and bottom ones from the
		// last.
		if(this.pivot != EnumPivot.horizontal_right && this.pivot != EnumPivot.vertical_bottom)
		{
			if(starNum < this.stars.Length)
			{
				for(int i = 0; i < starNum; i ++)
				{
					if(!this.stars[i].activeSelf)
						this.stars[i].SetActive(true);
				}
					
				for(int i = starNum; i < this.stars.Length; i ++)
				{
					if(this.stars[i].activeSelf)
						this.stars[i].SetActive(false);
				}
				// Centred layouts are realigned so only the visible stars are centred.
				if(this.pivot == EnumPivot.horizontal_center || this.pivot == EnumPivot.vertical_center)
				{
					this.Align(starNum);
				}
			}
			else
			{
				for(int i = 0; i < this.stars.Length; i ++)
				{
					if(!this.stars[i].activeSelf)
						this.stars[i].SetActive(true);
				}
				if(this.pivot == EnumPivot.horizontal_center || this.pivot == EnumPivot.vertical_center)
				{
					this.Align(this.stars.Length);
				}
			}
		}
		else
		{
			int length = this.stars.Length;
			
			for(int i = 1; i <= starNum && i <= length; i ++)
			{
				if(!this.stars[length - i].activeSelf)
					this.stars[length - i].SetActive(true);
			}
				
			// A star count above the array length makes this loop do nothing, leaving every
			// star shown.
			for(int i = 0; i < length - starNum; i ++)
			{
				if(this.stars[i].activeSelf)
					this.stars[i].SetActive(false);
			}
		}
	}
	
	private void Align(int activeCount)
	{
		if(this.stars.Length == 0)
			return;

		UIWidget widget = this.stars[0].GetComponent<UIWidget>();

		// Pivot values 0 to 2 are horizontal and the rest vertical, following the enum order.
		if((int)this.pivot >= 0 && (int)this.pivot <= 2)
		{
			float StartX = 0;
			float Width = widget.width;

			if((int)this.pivot == (int)EnumPivot.horizontal_left)
			{
				StartX = 0;
			}
			else if((int)this.pivot == (int)EnumPivot.horizontal_center)
			{
				// Centres the row: e.g. 3 stars of width 20 with gap 4 start at -24.
				StartX = -(Width + gap) * 0.5f * (activeCount - 1);
			}
			else if((int)this.pivot == (int)EnumPivot.horizontal_right)
			{
				StartX = -(Width + gap) * (activeCount - 1);
			}
			
			for(int i = 0; i < activeCount; i ++)
			{
				Vector3 pos = stars[i].transform.localPosition; 
				pos.x = StartX + (Width + gap) * i;
				stars[i].transform.localPosition = pos;
			}
		}
		else
		{
			float StartY = 0;
			float Height = widget.height;

			if((int)this.pivot == (int)EnumPivot.vertical_top)
			{
				StartY = 0;
			}
			else if((int)this.pivot == (int)EnumPivot.vertical_center)
			{
				StartY = (Height + gap) * 0.5f * (activeCount - 1);
			}
			else if((int)this.pivot == (int)EnumPivot.vertical_bottom)
			{
				StartY = (Height + gap) * (activeCount - 1);
			}
			
			for(int i = 0; i < activeCount; i ++)
			{
				Vector3 pos = stars[i].transform.localPosition; 
				// Vertical layouts run downward from StartY.
				pos.y = StartY - (Height + gap) * i;
				stars[i].transform.localPosition = pos;
			}
		}
	}
	
	public enum EnumPivot
	{
		horizontal_left,
		horizontal_center,
		horizontal_right,
		
		vertical_top,
		vertical_center,
		vertical_bottom,
	}
	
	public enum EnumType
	{
		horizontal,
		vertical,
	}
}
