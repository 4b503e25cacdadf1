/*
 * Declares a CGMessage subclass that defines no request methods.
 */
using UnityEngine;

#region 消息构造类

public  class RedpointCGMessage : CGMessage
{

}

#endregion
