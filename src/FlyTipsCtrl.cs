/*
 * Animates one floating notice. After Init places it, it rises each frame. It tells
 * UIPopTipsManager once when it has risen far enough for the next notice to start. It then holds
 * at the top for stayTime before hiding itself and reporting the end. Init also sets the text,
 * which is wrapped in a colour tag when a colour is given.
 */
using UnityEngine;
using CyvaRel.ResourceManager;

public class FlyTipsCtrl : MonoBehaviour
{
    public UILabel noticeST;
    public bool isActived = false;
    private Vector3 currentPos = Vector3.zero;
    private float fpassTime = 0;
    bool haveNotice = false;
    float flowSpeed = 300;
    public const float FLOW_TEXT_H = 70;
    float flowLength = 200f;
    float stayTime = 0.8f;
    float accspeed = 80;
    public float GetCurrentPosY()
    {
        return currentPos.y;
    }

    public void Init(string notice, string color, Vector3 startlocal)
    {
        accspeed = 50;
        gameObject.SetActive(true);
        isActived = true;
        haveNotice = false;
        gameObject.transform.localPosition = startlocal;
        gameObject.transform.localScale = new Vector3(1, 1, 1);

        if (null != noticeST)
        {
            // A null colour and an empty colour both show the plain text. Only a non-empty colour
            // adds the tag pair.
            if (color == null)
            {
                noticeST.text = notice;
            }
            else
            {
                string left = string.Empty;
                string right = string.Empty;
                if (!string.IsNullOrEmpty(color))
                {
                    left = "[" + color + "]";
                    right = "[-]";
                }
                noticeST.text = left + notice + right;
            }
        }

        currentPos = startlocal;
    }
    void Update()
    {
        if (isActived)
        {
            // The speed is flowSpeed plus a small extra scaled by deltaTime. The extra is set to 0
            // once the first threshold is passed.
            currentPos.y += (flowSpeed + accspeed * Time.deltaTime) * Time.deltaTime;

            // haveNotice limits the CheckNext call to once per flight.
            if (currentPos.y > FLOW_TEXT_H && !haveNotice)
            {
                accspeed = 0;
                UIPopTipsManager.CheckNext();
                haveNotice = true;
            }
            // Past flowLength the position is clamped but not applied, so the object stays where
            // the last frame below the limit put it. fpassTime then counts up to stayTime.
            if (currentPos.y > flowLength)
            {
                currentPos.y = flowLength;
                fpassTime += Time.deltaTime;
                if (fpassTime > stayTime)
                {
                    isActived = false;
                    fpassTime = 0;
                    gameObject.SetActive(false);
                    UIPopTipsManager.OneEnd();

                }
            }
            else
            {
                gameObject.transform.localPosition = currentPos;
            }


        }
    }

}
