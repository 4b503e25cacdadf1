/*
 * Shrinks a circular mask on effectRenderer's material from the radius given to Play down to
 * MIN_RADIUS over focusTime, then hides the renderer after closeDelayTime. Stop sets timer past
 * both phases, so Update does nothing after it.
 */
using UnityEngine;

public class GuideFocusEffect : MonoBehaviour {
    private const float MIN_RADIUS = 0.01f;

    public MeshRenderer effectRenderer;
    public float focusTime = 0.5f;
    public float closeDelayTime = 0.2f;

    public bool testBtn;
    public float testRadious;

    private float timer;
    private float startRoundRadious;

    private float deltaTime {
        get {
            // Unscaled time keeps the effect running while the game is paused; the 0.04 s cap
            // stops one long frame from skipping most of the shrink.
            return Time.unscaledDeltaTime > 0.04f ? 0.04f : Time.unscaledDeltaTime;
        }
    }

    #region unity
    private void Update() {
        if (timer < focusTime) {
            timer += deltaTime;
            // E.g. start radius 0.16, focusTime 0.5 and timer 0.25 give 0.01+0.15*0.5 = 0.085.
            float radius = MIN_RADIUS + (startRoundRadious - MIN_RADIUS) * (focusTime - timer) / focusTime;
            if (radius < MIN_RADIUS) {
                radius = MIN_RADIUS;
            }
            effectRenderer.material.SetFloat("_MaskRadius", radius);
        } else if (timer < focusTime + closeDelayTime) {
            timer += deltaTime;

            if (timer >= focusTime + closeDelayTime) {
                effectRenderer.gameObject.SetActive(false);
            }
        }

        if (testBtn) {
            Play(testRadious);
            testBtn = false;
        }
    }
    #endregion

    public void Play(float _startRoundRadious) {
        effectRenderer.gameObject.SetActive(true);

        startRoundRadious = _startRoundRadious;

        timer = 0f;
    }

    public void Stop() {
        timer = focusTime + closeDelayTime;
        effectRenderer.gameObject.SetActive(false);
    }
}
