using UnityEngine;

/// <summary>
/// Event receiver. which class need to receive event, must inherit from this.
/// </summary>
public abstract class EventReceiver
{
    /// <summary>
    /// Receives every event sent through EventSender; implementations filter by type.
    /// </summary>
    public abstract void OnEvent(EventTypeDefine p_e, object p_param);

    public EventReceiver()
    {
        // Subscribing in the constructor means every instance stays subscribed; nothing here
        // unsubscribes it.
        Registe();

    }

    private void Registe()
    {
        EventSender.onEvent += this.OnEvent;
    }

}
