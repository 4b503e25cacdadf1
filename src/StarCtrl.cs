/*
 * Shows a star as either lit or gray: setting IsShine stores the flag and activates one of the two
 * assigned objects while deactivating the other.
 */
using UnityEngine;

public class StarCtrl : MonoBehaviour
{

    /// <summary>
    /// 点亮的五角星
    /// </summary>
    public GameObject objShineStar;

    /// <summary>
    /// 灰色的五角星
    /// </summary>
    public GameObject objGrayStar;


    /// <summary>
    /// IsShine控制了是否点亮,相关的组建会同步显示
    /// </summary>
    private bool isShine;
    public bool IsShine
    {
        get { return isShine; }
        // Both objects must be assigned before the first set. The getter returns only the stored
        // flag and never reads the objects' state.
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
