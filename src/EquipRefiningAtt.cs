/*
 * Draws one refine attribute row: the localized type name, and the current value plus a base that
 * GetTotal scales by star level.
 */
using UnityEngine;

public class EquipRefiningAtt : MonoBehaviour
{

    public UILabel lblAtt;
    public UILabel lblValue;
	
	public void SetData(int valueType,int curValue,int baseValue,int starLev)
	{

        lblAtt.text = StormLocalization.Get("EquipRefineType" + valueType.ToString()) + ":";
		lblValue.text = ( curValue + GetTotal(starLev,baseValue)).ToString();
	}
	
	/// <summary>
	/// The multiplier is 1 plus, for each stage 1..grade-1 that has a template, 1 + limit/1000000.
	/// Grade 3, base 100 and stage limits 200000 and 500000 give 100*3.7 = 370. A grade of 0 or
	/// less gives 0.
	/// </summary>
	private int GetTotal(int grade,int baseValue)
	{
		if (grade<=0)
		{
			return 0;
		}
		float add = 0;
		for (;grade>1;grade--)
		{
            SuccinctslimitTemplateVO cVO = SuccinctslimitTemplateVODataCenter.GetTemplateVO(grade - 1,false);
			if (cVO != null)
			{
				add += 1 + cVO.succinctStagelimit/1000000F;
			}
		}
		add +=1;
        return (int)((float)baseValue * add);
		
    }
	
}
