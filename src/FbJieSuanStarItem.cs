/*
 * Toggles one star between its shining and gray objects; setting IsShine activates exactly one of
 * the two and stores the value for the getter.
 */
using UnityEngine;

public class FbJieSuanStarItem : MonoBehaviour
{
    public GameObject objShineStar;
    public GameObject objGrayStar;

    private bool isShine = false;
    public bool IsShine
    {
        get { return isShine; }
        set
        {
            isShine = value;

            if (isShine)
            {
                objShineStar.SetActive(true);
                objGrayStar.SetActive(false);
            }
            else
            {
                objShineStar.SetActive(false);
                objGrayStar.SetActive(true);
            }
        }
    }
}
