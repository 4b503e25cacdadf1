/*
 * Auto-send-to-battle cases, numbered 1 to 3 by explicit values.
 */
using UnityEngine;

public enum EmAutoSendHeroToBattleType
{
    EnterScene = 1,
    CreateMonster = 2,
    EnemyCloseToEn = 3,
}
