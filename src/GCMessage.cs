/*
 * Keeps one static table from command id to callback and a static pool of MsgReader objects.
 * Subclasses fill the table through Register inside CollectObservers, and GetObservers runs that
 * collection once per instance, guarded by hasCollected. ObtainReader reuses pooled readers, and
 * RecycleReader returns them.
 */
using System.Collections.Generic;
using System.IO;

public class GCMessage
{
  public delegate void SocketCallbackFunc(MsgReader reader);

  /// <summary>
  /// The table is static, so every subclass writes into the same one, and a later Register for the
  /// same cmd replaces the earlier callback.
  /// </summary>
  public static Dictionary<int, SocketCallbackFunc> dicMessageMethod = new Dictionary<int, SocketCallbackFunc>();
  
  private static Queue<MsgReader> readerQueue = new Queue<MsgReader>();
  public bool hasCollected = false;
  protected virtual void CollectObservers() {}
  
  protected void Register(int cmd, SocketCallbackFunc excuter)
  {
    if (!dicMessageMethod.ContainsKey(cmd))
    { 
      dicMessageMethod.Add(cmd, excuter);
    }
    else
    {
      dicMessageMethod[cmd] = excuter;
    }
  }
  public Dictionary<int, SocketCallbackFunc> GetObservers()
  {
    if(!hasCollected)
    {
      CollectObservers();
      hasCollected = true;
    }
    return dicMessageMethod;
  }

  public static MsgReader ObtainReader(byte[] buff)
  {
    MsgReader reader = null;
    // A pooled reader is cleared and filled with buff from position 0, then rewound so reads start
    // at its first byte.
    if (readerQueue.Count > 0)
    {
      reader = readerQueue.Dequeue();
      reader.ClearStream();
						reader.ms.Seek(0, SeekOrigin.Begin);
      reader.ms.Write(buff, 0, buff.Length);
      reader.ms.Seek(0, SeekOrigin.Begin);
    }
    else
    {
      reader = new MsgReader(buff);
    }

    return reader;
  }

  /// <summary>
  /// Readers go back into the pool as they are; their content is replaced only on the next
  /// ObtainReader.
  /// </summary>
  public static void RecycleReader(MsgReader reader)
  {
    readerQueue.Enqueue(reader);
  }
}
