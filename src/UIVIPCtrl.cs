/*
 * Shows a VIP badge for level v, hidden when v is 0 with hideV0, when hideInReview is set, or when
 * no template exists.
 */
using UnityEngine;

public class UIVIPCtrl : MonoBehaviour {

	public UIImageCtrl bgImage;
	public UILabel vipLabel;
	public bool hideV0 = true;

	public void SetVIP(int v)
	{
		if (v==0&&hideV0 || FunctionOpenMgr.hideInReview)
		{
			gameObject.SetActive(false);
			
			return;
		}


		gameObject.SetActive(true);

		// Templates are keyed by v+1, so level 0 reads entry 1.
		VipPrivilegeTemplateVO tv = VipPrivilegeTemplateVODataCenter.GetTemplateVO(v + 1, true);
	
		if(tv == null)
		{
			gameObject.SetActive(false);
			
			return;
		}
		
		bgImage.SetImage(tv.vipIcon);
		
		vipLabel.text = "V" + v.ToString();

		if(!bgImage.spriteSize){
			Debug.LogError("bg image is not sprite size");
		}
	}
	
}
