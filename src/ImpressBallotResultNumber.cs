/*
 * Reveals a number with a delayed pop. ShowNum hides the label and sets its text; 0.5 s later the
 * label appears at triple scale and shrinks to normal over 0.2 s. The particle effect starts 0.1 s
 * into that shrink, 0.6 s after ShowNum.
 */
using UnityEngine;

public class ImpressBallotResultNumber : MonoBehaviour
{
    private const float numberPlayDelay = 0.5f;
    private const float numberPlayDurationDown = 0.2f;
    private const float effectPlayDelay = 0.1f;

    public UILabel lblNumber;
    public ParticleSystem numberEffect;

    public void ShowNum(int num)
    {
        lblNumber.gameObject.SetActive(false);
        lblNumber.text = num.ToString();
        Invoke("PlayShowNum", numberPlayDelay);
    }

    void PlayShowNum()
    {
        lblNumber.gameObject.SetActive(true);
        NumberBecomeSmaller();
    }

    void NumberBecomeSmaller()
    {
        lblNumber.transform.localScale = new Vector3(3, 3, 3);
        TweenScale.Begin(lblNumber.gameObject, numberPlayDurationDown, Vector3.one);
        Invoke("PlayEffect", effectPlayDelay);
    }

    void PlayEffect()
    {
        if (numberEffect != null)
        {
            numberEffect.Play(true);
        }
    }
}
