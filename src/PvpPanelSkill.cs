/*
 * Shows up to three skill icons with arrows between them, and pulses one of them. ScaleSkillIcon
 * tweens the icon to twice its size over 0.2 s. Invoke then runs ScaleSkillIconOver, which scales
 * the icon held in currentCtrl back to 1 over 0.4 s.
 */
using UnityEngine;

public class PvpPanelSkill : MonoBehaviour
{
    public const float TWEEN_SCALE_DURATION = 0.2f;
    public static Vector3 tweenSize = Vector3.one * 2;

    public GameObject skill1;
    public GameObject arrow2;
    public GameObject skill2;
    public GameObject arrow3;
    public GameObject skill3;

    private GameObject currentCtrl;

    public void Init(int skillNum)
    {
        // Each icon and the arrow before it need a higher count. For example, skillNum 2 shows
        // skill1, arrow2 and skill2.
        skill1.gameObject.SetActive(skillNum > 0);
        skill2.gameObject.SetActive(skillNum > 1);
        arrow2.SetActive(skillNum > 1);
        skill3.gameObject.SetActive(skillNum > 2);
        arrow3.SetActive(skillNum > 2);
    }

    public void ScaleSkillIcon(int index)
    {
        // Any index other than 1 or 2 selects skill3.
        if (index == 1)
        {
            currentCtrl = skill1;
        }
        else if (index == 2)
        {
            currentCtrl = skill2;
        }
        else
        {
            currentCtrl = skill3;
        }
        TweenScale.Begin(currentCtrl, TWEEN_SCALE_DURATION, tweenSize);
        Invoke("ScaleSkillIconOver", TWEEN_SCALE_DURATION);
    }

    private void ScaleSkillIconOver()
    {
        TweenScale.Begin(currentCtrl, TWEEN_SCALE_DURATION*2, Vector3.one);
    }
}
