/*
 * Notice codes 1–4, pairing coin and gold with shortage or sufficiency.
 */
using UnityEngine;

public enum ENoticType
{
    CoinLess = 1,
    GoldLess = 2,
    CoinEnough = 3,
    GoldEnough = 4
}
