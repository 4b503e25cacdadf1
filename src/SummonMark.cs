/*
 * Extends ActorMark with two inspector values, a movement range and a lifetime.
 */
using UnityEngine;
using PelsaVia.StaticData;



public class SummonMark : ActorMark {
    public int moveRange = 0;
    public float lifeTime = 0;
}
