/*
 * Extends ActorMark with a point transform and a recommended hero type.
 */
using UnityEngine;
using PelsaVia.StaticData;

public class TowerMark : ActorMark
{
    public Transform point;

    //推荐英雄类型
    public EmRecommendHeroType recommendHeroType = EmRecommendHeroType.None;
}
