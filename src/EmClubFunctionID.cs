/*
 * Club function IDs numbered 1 to 10, from Hall to ShakeDice.
 */
using UnityEngine;

public enum EmClubFunctionID
{
    Hall = 1,
    Treasure = 2,
    Contribution = 3,
    Instance = 4,
    RedEnvelope = 5,
    Fight = 6,
    NormalShop = 7,
    PickBuyShop = 8,
    AwardShop = 9,
	ShakeDice = 10,
}
