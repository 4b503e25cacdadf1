/*
 * Draws a health bar that follows one owner object on screen. ShowSlider attaches the bar and sets
 * its fill. LateUpdate repositions it every frame by projecting the owner's raised position
 * through the main camera into UI space. Once the owner is gone or inactive, HideSlider recycles
 * the bar through HpSliderMgr.
 */
using UnityEngine;
using System;

//只能跟随一个targetObj,直到死亡。只用于怪物血条和终点血条
public class HpSlider : MonoBehaviour {

    public GameObject owner;
    public ESliderType type;

	public UISprite sprHp;
	public UILabel valueLabel;

    public float yOffset = 100f;
	/// <summary>
	/// The last drawn fraction. ShowSlider skips the label and width update when the same value
	/// arrives again, and HideSlider resets it to -1.
	/// </summary>
	private float valueLast = -1f;

    private bool show = false;

    private int hpFullLen;
    private int hpMinLen;

	private void Awake() {
		if (sprHp == null) {
			sprHp = GetComponentInChildren<UISprite>();
		}
		// Widths are captured once from the sprite as laid out and used as the full-health width
		// and the sliced threshold.
		hpFullLen = sprHp.width;
		hpMinLen = sprHp.minWidth;
	}

    private static Camera _uiCamera;
	public static Camera uiCamera {
		get {
			if (_uiCamera == null){
                _uiCamera = UIPanelManagerBattle.GetInstance().GetUICamera();
            }
			return HpSlider._uiCamera;
		}
	}

    void LateUpdate() {
        if (show) {
            if (owner != null && owner.activeInHierarchy) {
                SetPosition(owner);
            } else {
                HideSlider();
            }
        }
    }

    private void SetPosition(GameObject obj) {
        if (obj != null) {
			Vector3 pos = new Vector3(obj.transform.position.x, obj.transform.position.y + yOffset, obj.transform.position.z);
			Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);
			Vector3 worldPos = uiCamera.ScreenToWorldPoint(screenPos);
			worldPos.z = 0;
			transform.position = worldPos;
			transform.localScale = Vector3.one * UIScreenBackgroundDrag.curZoom;
		}
    }
	#region outer interface
	public void HideSlider() {
		show = false;
		HpSliderMgr.Recycle (this);
		gameObject.SetActive(false);
		owner = null;
		valueLast = -1f;
	}

    public void ShowSlider(GameObject obj, float value, float offsetY, string text) {
        gameObject.SetActive(true);
        owner = obj;
		show = true;
        yOffset = offsetY;

        if (valueLast == value) {
            return;
        }
        valueLast = value;
        if (valueLabel != null) {
			valueLabel.text = text;
		}
		UpdateSlider(value);
    }

	private void UpdateSlider(float value) {
        // For example, hpFullLen 100 and value 0.3 give width 30. At or below minWidth the sprite
        // switches to Simple; above it, to Sliced.
        int len = (int)(hpFullLen * (value));
        if (len <= hpMinLen) {
            sprHp.type = UIBasicSprite.Type.Simple;
        } else {
            sprHp.type = UIBasicSprite.Type.Sliced;
        }
        sprHp.width = len;
    }
	#endregion
}
