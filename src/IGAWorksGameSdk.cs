/*
 * A MonoBehaviour that holds one static flag, which starts false.
 */
using UnityEngine;

public class IGAWorksGameSdk : MonoBehaviour
{
	//设置SDK是否初始化成功(用户ID设置成功)
	public static bool isInited = false;
}
