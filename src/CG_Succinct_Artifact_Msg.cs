/*
 * Encodes and decodes a message of a long artifactKey, an int count with that many int entries in
 * succinctPropList, and a size-prefixed optional byte trailer. Write takes the count from the
 * list, and Read walks the same order, which differs from the field declaration order.
 */
using System.Collections.Generic;

//CG_Succinct_Artifact CG_Succinct_Artifact_Msg
public class CG_Succinct_Artifact_Msg
{
    public long artifactKey;
    public short optionalSize;
    public byte[] optionalData;
    public List<int> succinctPropList = new List<int>();

    public CG_Succinct_Artifact_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.artifactKey = reader.readLong();
        // Values are appended to the existing list, so a reused instance keeps earlier entries; a
        // count of zero or less adds none.
        int succinctPropList_count = reader.readInt();
        for (int i = 0; i < succinctPropList_count; i++)
        {
            this.succinctPropList.Add(reader.readInt());
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(artifactKey);
        int succinctPropList_count = this.succinctPropList.Count;
        writer.writeInt(succinctPropList_count);
        for (int i = 0; i < succinctPropList_count; i++)
        {
            writer.writeInt(this.succinctPropList[i]);
        }
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
        {
            writer.writeShort(0);
        }else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}
