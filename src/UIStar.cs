/*
 * Shows the first lv star objects and shifts this transform sideways by half a star spacing per
 * level of change, keeping the visible row centered.
 */
using UnityEngine;


public class UIStar : MonoBehaviour
{
    public GameObject[] stars;
    private int preLv = 5;
    private float singleStarWidth = 17;
	// Use this for initialization
	void Awake ()
	{
        // Spacing comes from the first two stars, so at least two are required.
        singleStarWidth = stars[1].transform.localPosition.x - stars[0].transform.localPosition.x;
	}

    public void SetStarLv(int lv)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            if(i < lv)
                stars[i].SetActive(true);
            else
                stars[i].SetActive(false);
        }

        // Example: preLv 5, lv 3, spacing 17 moves x by +17.
        transform.localPosition = new Vector3(transform.localPosition.x + (preLv - lv) * singleStarWidth / 2, transform.localPosition.y, transform.localPosition.z);
        preLv = lv;
    }
}
