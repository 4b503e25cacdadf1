using Message;
using UnityEngine;
using Module.Log;
#if UNITY_EDITOR
using UnityEditor;
#endif
using ArabicSupport;

public class UILoginPanel : MonoBehaviour
{
    public UIButton startBtn;

    public void Login()
    {
        Main.StartBattleScene(BattleType.NORMAL_BATTLE, 101);
    }
}
