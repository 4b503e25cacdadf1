/*
 * Puts a localized talk tip over a world point by projecting it to the screen with the main camera
 * and back through the UI camera. The transform overload stores a target that Update keeps
 * following each frame, with a fixed local offset.
 */
using UnityEngine;

public class UITalkTipItem : MonoBehaviour
{
    public UILabel lblDes;

    public SpeakTemplateVO speakData;
    [HideInInspector]
    public Transform trs=null;
    private Vector3 screenOffset;

    public void SetPosAndDes(string desId, Vector3 pos)
    {
        lblDes.text = StormLocalization.Get(desId);
        Vector3 tmp2 = Camera.main.WorldToScreenPoint(pos);
        // Depth is dropped so only the screen x and y set the UI position.
        tmp2.z = 0f;
        this.transform.position = UIPanelManagerBattle.GetInstance().GetUICamera().ScreenToWorldPoint(tmp2);
    }

    public void SetPosAndDes(string desId, Transform pos_trs,Vector2 offset)
    {
        trs = pos_trs;        
        lblDes.text = StormLocalization.Get(desId);
        screenOffset.x = offset.x;
        screenOffset.y = offset.y;
        screenOffset.z =0f;
       
    }

    void Update()
    {
        // Follows only while a target and a main camera exist. The offset is added in local space
        // after projection.
        if (trs && Camera.main)
        {
            Vector3 tmp1 = Camera.main.WorldToScreenPoint(trs.position);
            tmp1.z = 0f;
            this.transform.position = UIPanelManagerBattle.GetInstance().GetUICamera().ScreenToWorldPoint(tmp1);
            this.transform.localPosition += screenOffset;
        }
    }
}
