/*
 * Shows a red dot for one composable entry from a single dispatcher event. It registers in Start
 * and unregisters in OnDestroy, and the argument count decides what happens. Only an event with
 * exactly one argument equal to 1 shows the dot; a value of 2 or 0 hides it.
 */
using UnityEngine;

/// <summary>
/// 合成界面的伙伴分页右侧表格每个item按钮红点显示逻辑
/// </summary>
public class UIRedPointArtifactCompose : MonoBehaviour
{
    public GameObject redPointImage;
    public string eventkey;

    void Start()
    {
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
    }

    private void OnDestroy()
    {
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
    }

    public void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        // Events with two or more arguments leave the dot as it was.
        if(paras.Length == 1)
        {
            bool isVisible = (int)paras[0] == 1 ? true : false;
            redPointImage.SetActive(isVisible);
        }
    }
}
