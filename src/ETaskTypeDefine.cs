/*
 * Task type codes 1–4; UITaskListItemCtrl shows marks for TRUNK, VIP and BRANCH but not for
 * RECHARGE.
 */
using UnityEngine;

public enum ETaskTypeDefine
{
	TRUNK = 1,
	RECHARGE = 2,
	VIP = 3,
	BRANCH = 4,
}
