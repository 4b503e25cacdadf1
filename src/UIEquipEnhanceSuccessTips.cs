/*
 * Floating text for one strengthen result. ShowTips sets the text, resets the tip to its parent's
 * origin at unit scale and plays a move toward the target. PlayEnd destroys the tip five seconds
 * later.
 */
using UnityEngine;

public class UIEquipEnhanceSuccessTips : MonoBehaviour {

    public UILabel lblSuccessText;
    public MoveToTargetAnimation SuccessAnimation;

    public void ShowTips(string tips, Transform moveTarget)
    {
        lblSuccessText.text = tips;
        SuccessAnimation.target = moveTarget;

        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;

        SuccessAnimation.gameObject.SetActive(true);
        SuccessAnimation.Play();
        // Invoke finds PlayEnd by its name.
        Invoke("PlayEnd", 5f);
    }

    private void PlayEnd()
    {
        GameObject.DestroyImmediate(gameObject);
    }
}
