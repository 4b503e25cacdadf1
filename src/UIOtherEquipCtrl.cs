/*
 * Inspector-assigned references to an equipment icon's widgets, with no logic.
 */
using UnityEngine;

public class UIOtherEquipCtrl : MonoBehaviour
{
    public UIImageCtrl iconImg;
    public GameObject star;
    public UILabel level;
	public UILabel lv;
	public UILabel ename;
	public UISprite qualitySprite;
}
