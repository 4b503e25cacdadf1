/*
 * Pools effect objects in static per-key queues and tracks which ones are currently handed out.
 * GetEffectData builds a key from play type and effect id, dequeues a spare or creates a bare
 * EffectData, and records it as in use. RecycleEffect, reached through EffectData.Release, moves
 * an effect back into its queue.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class EffectPoolManager
{
    //正在使用的Effect
    static List<EffectData> useEffectList = new List<EffectData>();
    /// <summary>
    /// Idle effects per key; a key's queue exists once anything with that key has been recycled.
    /// </summary>
    static Dictionary<int, Queue<EffectData>> effectDic = new Dictionary<int, Queue<EffectData>>();
    
    public static void DestroyAllEffect()
    {       
        useEffectList.Clear();
        effectDic.Clear();
    }

    public static void StopAllEffect()
    {
        // Release calls RecycleEffect, which removes the entry from this list, so the loop shrinks
        // it; null entries, such as destroyed objects, are removed directly.
        while (useEffectList.Count > 0)
        {
            if (useEffectList[0] != null)
                useEffectList[0].Release();
            else
                useEffectList.RemoveAt(0);
        }
        useEffectList.Clear();
    }
   
    public static void RemoveFromUse(EffectData ed)
    {
        useEffectList.Remove(ed);
    }

    public static EffectData GetEffectNotInUse(int key)
    {
        if (effectDic.ContainsKey(key) && effectDic[key].Count > 0)
        {
            return effectDic[key].Dequeue();
        }
        return null;
    }
 
    public static void RecycleEffect(EffectData effect)
    {
        if (effect != null)
        {
            useEffectList.Remove(effect);
            
            if (!effectDic.ContainsKey(effect.key))
            {
                effectDic.Add(effect.key, new Queue<EffectData>());
            }
            effectDic[effect.key].Enqueue(effect);
        }
    }

    public static EffectData GetEffectData(EffectTemplateVO temp, EffectPlayType type)
    {
        // The type sits in bits 24 and up and the id in the low 24: a type valued 2 with id 1005
        // gives 33554432 + 1005 = 33555437, so ids must stay below 16777216 to keep keys apart.
        int key = (int)type;//高8位表示效果类型，低24位表示效果ID
        key = (key << 24) + temp.effectID;

        EffectData effect = GetEffectNotInUse(key);

        //对象池中没有该对象则实例化新的对象
        if (effect == null)
        {
            // A new effect has no model yet and isCreated false, so the caller starts its load
            // through InitEffect.
            GameObject go = new GameObject();
            effect = go.AddComponent<EffectData>();
            effect.key = key;
            effect.playType = type;
            effect.effectTemp = temp;
            effect.name = "Effect_" + temp.effectID.ToString() + "_" + type.ToString();
        }
        // Every returned effect, new or reused, counts as in use until it is recycled.
        useEffectList.Add(effect);
        return effect;
    }
}
