/*
 * Plays a move-to-target animation, then attaches the particle effect to the moving object at its
 * local origin and starts the effect.
 */
using UnityEngine;

public class BestSellRewardItemCtrl : MonoBehaviour
{
    public AwardCtrl awardCtrl;
    public UIParticleEffect itemEffect;

    public MoveToTargetAnimation anima;

    private void UseItem()
    {
        anima.Play();

        itemEffect.transform.parent = anima.moveObject;
        itemEffect.transform.localPosition = Vector3.zero;
        itemEffect.gameObject.SetActive(true);
        itemEffect.Play();
    }
}
