/*
 * Lays out the materials for one refine step. SetData puts the template's generic item in slot 0.
 * When the template asks for copies of the ornament, it also fills slot 1 with kind 14 and the
 * ornament's own id. Whether each slot has enough is recorded in two public flags. ReRankPosition
 * then places the visible slots and toggles the decoration effects for layouts of 0 to 5 items.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用于表示一组饰品精炼消耗的材料
/// </summary>
public  class OrnamentRefineMaterialCollection : MonoBehaviour
{
	public List<OrnamentRefineMaterialItem> ornamentItems;
	public List<GameObject> effectLst;

	OrnamentDataInfo ornamentData;
	RefineTemplateVO refineTempData;


    private Vector3 PosCenterVec = new Vector3(63,-160,0);
    private Vector3 PosLeftTopVec = new Vector3(-155,89,0);
    private Vector3 PosLeftDownVec = new Vector3(-235,-110,0);
    private  Vector3 PosRightTopVec = new Vector3(279,89,0);
    private  Vector3 PosRightDownVec = new Vector3(370,-110,0);
    private int preShowItemNum = -1;

	[HideInInspector]
	public bool isConsumeOtherMaterialEnough;
	[HideInInspector]
	public bool isConsumeSelfMaterialEnough;

	public void SetData(RefineTemplateVO refineTemp, OrnamentDataInfo serverData)
	{
		refineTempData = refineTemp;
		ornamentData = serverData;
		// The count starts at 2 and drops to 1 when the template needs no copies of the ornament
		// itself, which hides slot 1.
		int showRefineMatNum = 2;		//用于统计该显示多少材料栏位
		// Both flags default to true, so a missing template, or a template that needs no
		// self-copies, never counts as a shortage.
		isConsumeOtherMaterialEnough = true;
		isConsumeSelfMaterialEnough = true;
		if(refineTempData != null) {
			isConsumeOtherMaterialEnough = ornamentItems [0].SetConsumeMaterialItemInfo (refineTempData.itmeNum, refineTempData.itmeType, refineTempData.itmeID, ornamentData.OrnamentBagInfo);
			if (refineTempData.ornaments > 0) {
				isConsumeSelfMaterialEnough = ornamentItems[1].SetConsumeMaterialItemInfo(refineTempData.ornaments, 14, ornamentData.ornamentsTempVO.ornamentsID, ornamentData.OrnamentBagInfo);
			} else {
				showRefineMatNum--;
			}

			for (int i = 0; i < ornamentItems.Count; i ++) {
				ornamentItems[i].gameObject.SetActive(i < showRefineMatNum);
			}
			ReRankPosition(showRefineMatNum);
		} else {
			for (int i = 0; i < ornamentItems.Count; i ++) {
				ornamentItems[i].gameObject.SetActive(false);
			}
			ReRankPosition (0);
		}
	}
	private void ReRankPosition(int num){
		// preShowItemNum starts at -1, so the first call always lays out. Later calls with an
		// unchanged count skip repositioning.
		if (preShowItemNum == num)
		{
			return ;
		}
		preShowItemNum = num;
		if (num == 0) {
			for (int i = 0; i < effectLst.Count; i++) {
				effectLst[i].gameObject.SetActive(false);
			}
		}else if(num == 1){
			ornamentItems[0].transform.localPosition = PosCenterVec;
			for (int i = 0; i < effectLst.Count; i++) {
				effectLst[i].gameObject.SetActive(i==2);
			}
		}else if(num == 2){
			// With two items, they sit at the bottom-left and bottom-right positions.
			ornamentItems[0].transform.localPosition = PosLeftDownVec;
			ornamentItems[1].transform.localPosition = PosRightDownVec;
			for (int i = 0; i < effectLst.Count; i++) {
				effectLst[i].gameObject.SetActive(i==1 || i==3);
			}
		}else if(num == 3){
			ornamentItems[0].transform.localPosition = PosLeftDownVec;
			ornamentItems[1].transform.localPosition = PosCenterVec;
			ornamentItems[2].transform.localPosition = PosRightDownVec;
			for (int i = 0; i < effectLst.Count; i++) {
				effectLst[i].gameObject.SetActive(i==1 || i==2 || i==3);
			}
		}else if(num == 4){
			ornamentItems[0].transform.localPosition = PosLeftDownVec;
			ornamentItems[1].transform.localPosition = PosRightDownVec;
			ornamentItems[2].transform.localPosition = PosLeftTopVec;
			ornamentItems[3].transform.localPosition = PosRightTopVec;
			for (int i = 0; i < effectLst.Count; i++) {
				effectLst[i].gameObject.SetActive(!(i==2));
			}
		}else if(num == 5){
			ornamentItems[0].transform.localPosition = PosLeftDownVec;
			ornamentItems[1].transform.localPosition = PosRightDownVec;
			ornamentItems[2].transform.localPosition = PosCenterVec;
			ornamentItems[3].transform.localPosition = PosLeftTopVec;
			ornamentItems[4].transform.localPosition = PosRightTopVec;
			for (int i = 0; i < effectLst.Count; i++) {
				effectLst[i].gameObject.SetActive(true);
			}
		}
	}

}
