/*
 * Orders fragment entries and fills the detail view for one selected fragment. FragmentDataInfo
 * pairs a bag entry with its equipment template, and its CompareTo puts fragments whose count
 * already reaches the template's stack ahead of the rest. FragmentDetailTab.RefreshDetail copies
 * one entry into the labels and keeps it, so that onSynthesisClick can later send a compose
 * request for that entry's bag key.
 */
using UnityEngine;

public class FragmentDataInfo : System.IComparable
{
    public ItemBagInfo fragmentBagInfo;
    public EquipTemplateVO fragmentTemplateVO;

    /// <summary>
    /// Sort keys, where each key is consulted only on a tie in the one before it: composable first,
    /// then higher grade, then higher equipID, then higher count. Example: A has 10 of stack 10 and
    /// B has 30 of stack 50, so flag is true and flag2 is false; true.CompareTo(false) is 1,
    /// negated to -1, so A comes first.
    /// </summary>
    public int CompareTo(object obj)
    {
        FragmentDataInfo other = (FragmentDataInfo)obj;
        if( other == null ) return 1;
        bool flag = fragmentBagInfo.count >= fragmentTemplateVO.stack;
        bool flag2 = other.fragmentBagInfo.count >= other.fragmentTemplateVO.stack;
        if (flag == flag2)
        {
            if (fragmentTemplateVO.grade == other.fragmentTemplateVO.grade)
            {
                if (fragmentTemplateVO.equipID == other.fragmentTemplateVO.equipID)
                {
                    if (fragmentBagInfo.count == other.fragmentBagInfo.count)
                        return 0;
                    return -fragmentBagInfo.count.CompareTo(other.fragmentBagInfo.count);
                }
                return -fragmentTemplateVO.equipID.CompareTo(other.fragmentTemplateVO.equipID);
            }
            return -fragmentTemplateVO.grade.CompareTo(other.fragmentTemplateVO.grade);
        }
        return -flag.CompareTo(flag2);
    }
};

public class FragmentDetailTab : MonoBehaviour
{
    FragmentDataInfo fragmentDataInfo;
    public UILabel nameLabel, level, description, type, property1, property1num, fragLabel, synthesisLabel;
    public GameObject stars;
    public UIIconCtrl icon;
    public UIButton button;

    /// <summary>
    /// When the template is null nothing is updated, and the labels keep whatever the previous
    /// entry showed.
    /// </summary>
    public void RefreshDetail( FragmentDataInfo info)
    {
        fragmentDataInfo = info;

        EquipTemplateVO templates = info.fragmentTemplateVO;
        if (templates != null)
        {
            int[] propertyNum = { templates.attack, templates.magicResistance, templates.armor, templates.hp };
            string[] typename = { "EquipRefineType1", "EquipRefineType10", "EquipRefineType2", "EquipRefineType3" };

            icon.SetFragmentWithOutName(fragmentDataInfo);
            nameLabel.text = MUtils.GetHeroQualityColor(templates.grade)+ StormLocalization.Get(templates.nameID) + "[-]";
            fragLabel.text = MUtils.GetHeroQualityColor(templates.grade) + "(" + StormLocalization.Get("Bag_tab_Fragment") + ")[-]";
            description.text = StormLocalization.Get(templates.typeID);

            type.text = StormLocalization.Get("equipment" + templates.equipType.ToString());
            // Only the first non-zero stat is shown, in the order attack, magic resistance, armor,
            // hp. If all four are zero, both property labels keep their earlier text.
            for (int i = 0; i < propertyNum.Length; ++i)
            {
                if (propertyNum[i] != 0)
                {
                    property1.text = StormLocalization.Get(typename[i]) + ":";
                    property1num.text = MUtils.FormatNumber(propertyNum[i]);
                    break;
                }
            }
            

            // Shows "count/stack", for example "7/10", in green once the count reaches the stack
            // and in red below it. The button below uses the same threshold.
            if (fragmentDataInfo.fragmentBagInfo.count >= fragmentDataInfo.fragmentTemplateVO.stack)
            {
                synthesisLabel.text = "[00ff00]"+string.Format("{0}/{1}", fragmentDataInfo.fragmentBagInfo.count, fragmentDataInfo.fragmentTemplateVO.stack)+"[-]";
            }
            else
            {
                synthesisLabel.text = "[ff0000]"+ string.Format("{0}/{1}", fragmentDataInfo.fragmentBagInfo.count, fragmentDataInfo.fragmentTemplateVO.stack) + "[-]";
            }

            if (fragmentDataInfo.fragmentBagInfo.count < fragmentDataInfo.fragmentTemplateVO.stack)
            {
                button.isEnabled = false;
            }
            else
            {
                button.isEnabled = true;
            }
            
        }
    }

    /// <summary>
    /// Before any RefreshDetail the stored entry is null, and no request is sent.
    /// </summary>
    public void onSynthesisClick()
    {
        TDDebug.LogUI("onSynthesisClick");

        if(fragmentDataInfo!=null)
        {
            BagInfoCGMessage.CG_Compose_BagInfo(fragmentDataInfo.fragmentBagInfo.key);
        }
    }
}
