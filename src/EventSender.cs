using UnityEngine;

/// <summary>
/// Event sender. This is a static class to trace event. Static member make you can send event easily.
/// 事件发送. 这是一个静态类,通过该类, 可以方便的为事件发送. 作为静态变量的delege只能单线程使用.
/// </summary>
public class EventSender
{
    public delegate void OnEvent(EventTypeDefine p_event, object p_param);
    public static OnEvent onEvent;

    /// <summary>
    /// Calls every subscribed receiver synchronously; p_param must not be null, because GetType is
    /// called on it.
    /// </summary>
    public static void SendEvent(EventTypeDefine p_event, object p_param)
    {
        if (p_param.GetType() == typeof(int))
        {
        }
        else if (p_param.GetType() == typeof(float))
        {
        }

        if (onEvent != null)
            onEvent(p_event, p_param);
    }
}
