/*
 * Data holder for one hit's damage, a 0-1 ratio and its skill templates.
 */
using UnityEngine;

public class AttackInfo : MonoBehaviour
{
    public float damage = 0f;
    public float percent = 0f;	//0~1
    public SkillTemplateVO skillTemp;
    public SkillEffectTemplateVO skillEffectTemp;
}
