/*
 * Drives a water-style progress bar: SetSlider passes cur/max to the material's _WaterLevel (30 of
 * 120 gives 0.25), shows "cur/max" and lights the glint when full.
 */
using UnityEngine;

public class SliderCtrl : MonoBehaviour {
    public UILabel slederText;
    public MeshRenderer waterRenderer;
    public GameObject glint;

    public void SetSliderText(string text) {
        slederText.text = text;
    }

    public void SetSlider(float max, float cur) {
        glint.SetActive(cur >= max);
        waterRenderer.material.SetFloat("_WaterLevel", cur / max);
        slederText.text = cur.ToString() + "/" + max.ToString();
    }

    public void InitSliderLenth(int num) {

    }
}
