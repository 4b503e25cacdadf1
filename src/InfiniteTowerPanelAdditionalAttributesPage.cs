/*
 * Fills a details page with the percentage bonus for each of ten hero attributes from a list of
 * added attributes, and hides the page when it is clicked. SetData first writes every attribute
 * with a positive value. It then writes a zero value for every index from 0 to 10 that no positive
 * entry marked, so labels matching those indexes drop the values of an earlier list.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfiniteTowerPanelAdditionalAttributesPage : MonoBehaviour {

    //data is set at prefab
    public UILabel tinacity;
    public UILabel hp;
    public UILabel magDefense;
    public UILabel critical;
    public UILabel parry;
    public UILabel attack;
    public UILabel phyDefense;
    public UILabel dodge;
    public UILabel hitRate;
    public UILabel storm;

    public void SetData(List<AddAtt> attList)
    {
        // A null list returns without changing any label.
        if (attList == null)
            return;

        // Index i stands for attribute type i. Only types 1 to 10 are marked, so index 0 and every
        // unmarked type get a zero value below.
        bool[] attributeBoolArray = new bool[11];
        foreach (AddAtt att in attList)
        {
            if (att.attvalue > 0)
            {
                // Entries with a value of 0 or less are skipped. A later entry of the same type
                // overwrites the earlier label.
                SetAttribute(att.atttype, att.attvalue);
                if (att.atttype > 0 && att.atttype < attributeBoolArray.Length)
                {
                    attributeBoolArray[att.atttype] = true;
                }
            }
        }

        for (int i = 0; i < attributeBoolArray.Length; i++)
        {
            if (!attributeBoolArray[i])
            {
                SetAttribute(i, 0);
            }
        }
    }

    private void SetAttribute(int type, int value)
    {
        // value is in hundredths of a percent: 350 becomes "+3.5%" and 0 becomes "+0%". A type
        // that matches none of the ten enum values changes nothing.
        string content = string.Format("+{0:0.##}%", value / 100f);
        if (type == (int)EmHeroAttributes.HP)
        {
            hp.text = content;
        }
        else if (type == (int)EmHeroAttributes.Attack)
        {
            attack.text = content;
        }
        else if (type == (int)EmHeroAttributes.MagDefense)
        {
            magDefense.text = content;
        }
        else if (type == (int)EmHeroAttributes.PhyDefense)
        {
            phyDefense.text = content;
        }
        else if (type == (int)EmHeroAttributes.Dodge)
        {
            dodge.text = content;
        }
        else if (type == (int)EmHeroAttributes.Critical)
        {
            critical.text = content;
        }
        else if (type == (int)EmHeroAttributes.HitRate)
        {
            hitRate.text = content;
        }
        else if (type == (int)EmHeroAttributes.Tenacity)
        {
            tinacity.text = content;
        }
        else if (type == (int)EmHeroAttributes.Parry)
        {
            parry.text = content;
        }
        else if (type == (int)EmHeroAttributes.Storm)
        {
            storm.text = content;
        }
    }

    public void OnClick()
    {
        this.gameObject.SetActive(false);
    }
}
