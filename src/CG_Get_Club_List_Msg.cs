/*
 * Sends page and pageSize as shorts, then the optional trailer, whose size is also a short. Read
 * consumes them in that order.
 */
using UnityEngine;

public class CG_Get_Club_List_Msg
{
    public short page;
    public short pageSize;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_Club_List_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.page = reader.readShort();
        this.pageSize = reader.readShort();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        // Both paging values take the short width on the wire, matching the short reads in Read.
        writer.writeShort(this.page);
        writer.writeShort(this.pageSize);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }

}
