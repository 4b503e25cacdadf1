using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using ArabicSupport;

public class TowerMenuPanel : MonoBehaviour
{
    public Camera uiCamera;
    static TowerMenuPanel _instance;

    void Start()
    {
        _instance = this;
        _instance.gameObject.SetActive(false);
    }

    public static void ShowMenu(Transform towerPoint)
    {
        _instance.gameObject.SetActive(true);

        Vector3 menuPos = Camera.main.WorldToScreenPoint(towerPoint.position);
        menuPos = new Vector3(menuPos.x, menuPos.y, 0);
        Vector3 pos2 = _instance.uiCamera.ScreenToWorldPoint(menuPos);
        _instance.transform.position = pos2;
    }

    public static void Hide()
    {
        if (_instance)
        {
            _instance.gameObject.SetActive(false);
        }
    }

    public void OnClickTower(GameObject towerIcon)
    {
        TDDebug.LogUI("OnClickTower");
    }

    public void OnClickSell()
    {
        TDDebug.LogUI("OnClickSell");
    }

    void OnDestroy()
    {
        _instance = null;
    }
}
