/*
 * Plays a card flip by squashing the back face's X scale to zero and then growing the front face
 * back to full scale.
 */
using UnityEngine;

public class TurnCardCtrl : MonoBehaviour
{
	public Transform cardBack;
	public Transform cardFront;

	public const float TURNCARD_BACKTURN_TIME = 0.3f;
	public const float TURNCARD_FRONTTURN_TIME = 0.3f;
	public static Vector3 CARD_NORMAL_SCALE = Vector3.one;
	/// <summary>
	/// Zero X with Y and Z at 1 makes a face look edge-on, which is what makes the flip look like a
	/// turn.
	/// </summary>
	public static Vector3 CARD_ZERO_SCALE = new Vector3(0, 1, 1);

	public void InitUI()
	{
		cardBack.localScale = CARD_NORMAL_SCALE;
		cardFront.localScale = new Vector3( 0, 1, 1);
		// Cancels a pending TurnFrontCard, so restarting a flip midway does not reveal the front
		// early.
		CancelInvoke();
	}

	public void PlayTurnCardAni()
	{
		InitUI();
		TweenScale.Begin(cardBack.gameObject, TURNCARD_BACKTURN_TIME, CARD_ZERO_SCALE);
		// The front starts growing when the back reaches zero width, so the whole flip takes 0.6
		// s.
		Invoke("TurnFrontCard", TURNCARD_BACKTURN_TIME);
        AudioMgr.PlaySound(200012);
	}

	void TurnFrontCard()
	{
		TweenScale.Begin(cardFront.gameObject, TURNCARD_FRONTTURN_TIME, Vector3.one);
	}
}
