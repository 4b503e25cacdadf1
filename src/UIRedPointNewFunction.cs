/*
 * Switches a feature entry between two states from a single dispatcher event. In the "new" state,
 * the red dot is shown, `taskGo` is hidden and the button is disabled. In the normal state, all
 * three are reversed. The handler is registered in Awake, with a prior unregister so it is not
 * added twice, and removed in OnDestroy. An empty `eventkey` skips both.
 */
using UnityEngine;

/// <summary>
/// 功能开放设置红点
/// </summary>
public class UIRedPointNewFunction : MonoBehaviour
{
    public GameObject taskGo;
    public GameObject redPointImage;
    public UIButton button;
    public string eventkey;

    private void Awake()
    {
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
        }
    }

    private void OnDestroy()
    {
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
        }
    }

    public void HandleRedPoint(params object[] paras)
    {
        // No arguments restores the normal state, as a value of 0 or below does.
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            taskGo.SetActive(true);
            button.isEnabled = true;
            return;
        }

        // A boxed int above 0 selects the "new" state. The three objects always change together,
        // so they never disagree.
        int conditionValue = (int)paras[0];
        if (conditionValue > 0)
        {
            redPointImage.SetActive(true);
            taskGo.SetActive(false);
            button.isEnabled = false;
        }
        else
        {
            redPointImage.SetActive(false);
            taskGo.SetActive(true);
            button.isEnabled = true;
        }
    }
}
