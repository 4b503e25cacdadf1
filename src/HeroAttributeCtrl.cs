/*
 * Writes fourteen integer attributes of a HeroAttributeBean into their labels as plain decimal
 * text. SetData sends each field through SetLabel, which skips any label left unassigned, so a
 * view can omit attributes it doesn't display.
 */
using UnityEngine;

/// <summary>
/// 英雄详细属性: one label per attribute of the hero's server data.
/// </summary>
public class HeroAttributeCtrl : MonoBehaviour
{
    public UILabel labelHp;
    public UILabel labelAttack;
    public UILabel labelAttackSpeed;
    public UILabel labelArmor;
    public UILabel labelMagicResistance;
    public UILabel labelHit;
    public UILabel labelDodge;
    public UILabel labelCrit;
    public UILabel labelCritDamage;
    public UILabel labelTenacity;
    public UILabel labelBlock;
    public UILabel labelStorm;
    public UILabel labelRealDamage;
    public UILabel labelRealAvoid;

    /// <summary>
    /// data must be non-null, because every field is read without a check and a null would throw on
    /// the first read.
    /// </summary>
    public void SetData(HeroAttributeBean data)
    {
        SetLabel(labelHp, data.hp);
        SetLabel(labelAttack, data.attack);
        SetLabel(labelAttackSpeed, data.attackSpeed);
        SetLabel(labelArmor, data.armor);
        SetLabel(labelMagicResistance, data.magicResistance);
        SetLabel(labelHit, data.hit);
        SetLabel(labelDodge, data.dodge);
        SetLabel(labelCrit, data.crit);
        SetLabel(labelCritDamage, data.critDamage);
        SetLabel(labelTenacity, data.tenacity);
        SetLabel(labelBlock, data.block);
        SetLabel(labelStorm, data.storm);
        SetLabel(labelRealDamage, data.realDamage);
        SetLabel(labelRealAvoid, data.realAvoid);
    }

    private void SetLabel(UILabel label, int value)
    {
        if (label != null)
        {
            // No scaling or formatting is applied, so a stored 1500 shows as "1500".
            label.text = value.ToString();
        }
    }
}
