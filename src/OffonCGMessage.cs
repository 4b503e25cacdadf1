/*
 * Declares a CGMessage subclass that has no request methods of its own.
 */
using UnityEngine;

#region 消息构造类

public  class OffonCGMessage : CGMessage
{

}

#endregion
