/*
 * Pop-up tip: FlowTextData pairs a text with a color. PopTipsCtrl.Init shows a label at a given
 * position, scales it up from zero over flowTime and hides it after stateTime seconds.
 */
using UnityEngine;

public class FlowTextData
{
    public string text;
    public string color;

    public FlowTextData(string text, string color)
    {
        this.text = text;
        this.color = color;
    }
}

public class PopTipsCtrl : MonoBehaviour {
    public UILabel noticeST;

    public bool isActived = false;

    private float flowTime = 0.5f;
    private float stateTime = 2f;

    public void Init(string notice,string color,Vector3 startlocal)
    {
        isActived = true;
        gameObject.SetActive(true);
        gameObject.transform.localPosition = startlocal;
        gameObject.transform.localScale = Vector3.zero;


        TweenScale.Begin(gameObject, flowTime, Vector3.one);
        if (null != noticeST)
        {
            // A null color shows the text as is; a non-empty color wraps it in NGUI color tags
            // such as "[ff0000]text[-]"; an empty color adds no tags.
            if (color == null)
            {
                noticeST.text = notice;
            }
            else
            {
                string headColor = string.Empty;
                string endColor = string.Empty;
                if (!string.IsNullOrEmpty(color))
                {
                    headColor = "[" + color + "]";
                    endColor = "[-]";
                }
                noticeST.text = headColor + notice + endColor;
            }
        }
        // Invoke finds the method by name, so renaming HideAffer stops the tip from hiding.
        Invoke("HideAffer", stateTime);
    }

    void HideAffer()
    {
        gameObject.SetActive(false);
    }
}
