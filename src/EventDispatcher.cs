/*
 * Keeps a string-keyed registry of multicast callbacks plus the last payload dispatched for each
 * key, so events behave as sticky. DispatchEvent stores its arguments before calling listeners,
 * and RegisterEvent immediately calls a new listener with whatever payload is already stored.
 * UnRegisterEvent drops a key once its last callback is removed, and Clean empties both tables.
 * Listeners must cope with a null payload, which they receive on registration when nothing has
 * been dispatched for that key yet.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//===============================================
/// <summary>
/// 事件派发监听器
/// </summary>
//===============================================
public class EventDispatcher {

    #region 成员变量
    /// <summary>
    /// 委托方法字典
    /// </summary>
    private Dictionary<string, DelegateFunc> delegateDic = new Dictionary<string, DelegateFunc>();

    /// <summary>
    /// 数据字典
    /// </summary>
    private Dictionary<string, object[]> dataDic = new Dictionary<string, object[]>();
    #endregion

    #region 委托
    /// <summary>
    /// 定义委托方法
    /// </summary>
    /// <param name="paras"></param>
    public delegate void DelegateFunc(params object[] paras);
    #endregion

    #region 公共方法
    /// <summary>
    /// 添加事件监听
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="callbackFunc"></param>
    public void RegisterEvent(string eventType, DelegateFunc callbackFunc)
    {
        // Empty or null keys and null callbacks are ignored; a new listener is both stored and
        // invoked once right away.
        if (!string.IsNullOrEmpty(eventType) && callbackFunc != null)
        {
            //如果已经监听了该事件
            if (delegateDic.ContainsKey(eventType))
            {
                // Delegate.Combine appends, so registering the same callback twice makes it run
                // twice per dispatch.
                delegateDic[eventType] = (DelegateFunc)Delegate.Combine(delegateDic[eventType], callbackFunc);
            }
            else
            {
                delegateDic.Add(eventType, callbackFunc);
            }

            //如果已经保存过该事件的属性参数
            if (dataDic.ContainsKey(eventType))
            {
                // Passes the stored array itself as paras; after a DispatchEvent with no arguments
                // this is an empty array, not null.
                callbackFunc(dataDic[eventType]);
            }
            else
            {
                // The null literal binds to the object[] parameter, so the callback sees paras ==
                // null when nothing has been dispatched yet.
                callbackFunc(null);
            }
        }
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="callbackFunc"></param>
    public void UnRegisterEvent(string eventType, DelegateFunc callbackFunc)
    {
        if (!string.IsNullOrEmpty(eventType) && callbackFunc != null)
        {
            //如果已经监听了该事件
            if (delegateDic.ContainsKey(eventType))
            {
                // Delegate.Remove takes out the last matching entry; removing a callback that was
                // never added leaves the chain unchanged.
                delegateDic[eventType] = (DelegateFunc)Delegate.Remove(delegateDic[eventType], callbackFunc);

                // Removing the key once the chain becomes null keeps DispatchEvent from invoking a
                // null delegate.
                if (delegateDic[eventType] == null)
                {
                    delegateDic.Remove(eventType);
                }
            }
        }
    }

    /// <summary>
    /// 分派事件
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="paras"></param>
    public void DispatchEvent(string eventType, params object[] paras)
    {
        if (!string.IsNullOrEmpty(eventType))
        {
            //有该事件属性参数则覆盖，否则添加
            if (dataDic.ContainsKey(eventType))
            {
                // The payload is stored before listeners run, so a listener calling GetData sees
                // this dispatch's arguments.
                dataDic[eventType] = paras;
            }
            else
            {
                dataDic.Add(eventType, paras);
            }

            //如果监听了该事件
            if (delegateDic.ContainsKey(eventType))
            {
                // Calls every attached callback in registration order with the same array
                // instance.
                delegateDic[eventType](paras);
            }
        }
    }

    /// <summary>
    /// 获取事件数据参数
    /// </summary>
    /// <returns></returns>
    public object[] GetData(string eventType)
    {
        // eventType must not be null here, since Dictionary.ContainsKey throws on a null key;
        // unknown keys return null.
        if (dataDic.ContainsKey(eventType))
        {
            return dataDic[eventType];
        }
        return null;
    }

    /// <summary>
    /// 清除事件分发器
    /// </summary>
    public void Clean()
    {
        delegateDic.Clear();
        // Clearing stored payloads too means listeners registered afterwards receive null until
        // the next dispatch.
        dataDic.Clear();
    }
    #endregion
}
