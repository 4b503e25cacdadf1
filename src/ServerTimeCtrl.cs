/*
 * Shows the server clock as "HH:mm:ss" in a label, refreshing it at start and every frame.
 */
using UnityEngine;

public class ServerTimeCtrl : MonoBehaviour
{
    public UILabel lblServerTime;

    void Start () 
    {
        SetUITime();
    }

    void Update () 
    {
        SetUITime();
    }

    void OnApplicationPause()
    {
        SetUITime();
    }

    void SetUITime()
    {
        System.DateTime dt = SystemDataCenter.GetServerDateTime();
        lblServerTime.text = dt.ToString("HH:mm:ss");
    }
}
