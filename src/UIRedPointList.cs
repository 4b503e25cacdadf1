/*
 * One red dot combines several event keys, listed in `eventKeys`, and is shown while any key's
 * latest value is above 0. Awake builds one lambda per key. Each lambda updates that key's flag in
 * `eventDic` and then ORs all flags. The lambdas are stored in `eventHandle` for unregistering.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 根据多个关键字是否为0来判断是否显示红点，某些只需要判断几个关键字
/// 是否为0来设置红点则可以使用次组件（如：伙伴升级红点，只有材料和吃经验
/// 道具都为0时则不显示）
/// </summary>
public class UIRedPointList : MonoBehaviour {

	public GameObject redPointImage;

    public List<string> eventKeys;

    /// <summary>
    /// Latest flag per key. It is written only by the handlers built in Awake.
    /// </summary>
    private Dictionary<string,bool> eventDic;

    /// <summary>
    /// Holds the exact delegate instances passed to `RegisterEvent`, so OnDestroy can hand the same
    /// instances to `UnRegisterEvent`.
    /// </summary>
    private Dictionary<string,EventDispatcher.DelegateFunc> eventHandle;

    private void Awake()
    {
        eventDic = new Dictionary<string, bool>();
        eventHandle = new Dictionary<string, EventDispatcher.DelegateFunc>();
        // `eventKeys` must be set before Awake runs. A duplicate key makes `Dictionary.Add` throw,
        // which stops registration of the remaining keys.
        foreach(string str in eventKeys)
        {
            // Each lambda captures its own copy of the key, so every handler updates its own flag.
            string eventKey = str;
            eventDic.Add(eventKey, false);
            EventDispatcher.DelegateFunc func = (paras) =>
              {
                  if (paras == null || paras.Length == 0)
                  {
                      redPointImage.SetActive(false);
                      eventDic[eventKey] = false;
                      foreach (bool v in eventDic.Values)
                      {
                          if (v)
                          {
                              redPointImage.SetActive(true);
                              return;
                          }
                      }
                      redPointImage.SetActive(false);
                      return;
                  }

                  // For example, with keys A and B: A sends 3 and B sends 0, so the dot is shown.
                  // When A later sends 0, every flag is false and the dot is hidden. The cast
                  // throws if the argument is not a boxed int.
                  int conditionValue = (int)paras[0];
                  if (conditionValue > 0)
                  {
                      eventDic[eventKey] = true;
                  }
                  else
                  {
                      eventDic[eventKey] = false;
                  }
                  foreach (bool v in eventDic.Values)
                  {
                      if (v)
                      {
                          redPointImage.SetActive(true);
                          return;
                      }
                  }
                  redPointImage.SetActive(false);
              };
            eventHandle.Add(eventKey, func);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventKey, func);
        }
    }

    private void OnDestroy()
    {
        foreach(var str in eventKeys)
        {
            // The lookup in `eventHandle` throws if `eventKeys` changed after Awake and gained a
            // key that was never registered.
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(str, eventHandle[str]);
        }
    }
}
