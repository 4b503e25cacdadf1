/*
 * Shows a total-damage label over a world position for 1.5 seconds. Update counts the time down,
 * and at zero it moves the object off screen to hideLocalPos instead of deactivating it.
 */
using UnityEngine;

public class BattleTipSkill : MonoBehaviour
{
    //从屏幕上隐去的位置
    public static Vector3 hideLocalPos = new Vector3(-2000f, 0f, 0f);
    public UILabel damageNum;
    public float showTime = 0f;

    private void Update()
    {
        if (showTime > 0f)
        {
            showTime -= Time.deltaTime;
            if (showTime <= 0f)
            {
                showTime = 0f;
                HideTotalDamage();
            }
        }
    }

    public void HideTotalDamage()
    {
        transform.localPosition = hideLocalPos;
    }

    public void ShowTotalDamage(int damage, Vector3 showPos)
    {
        //转换坐标到屏幕坐标
        Vector3 screenPos = Camera.main.WorldToScreenPoint(showPos);
        Vector3 uiPos = BattleTip.uiCamera.ScreenToWorldPoint(screenPos);
        // Keeps the parent's depth, using the UI camera shared through BattleTip.
        uiPos.z = transform.parent.position.z;
        transform.position = uiPos;

        damageNum.text = damage.ToString();
        showTime = 1.5f;
    }
}
