/*
 * Encodes and decodes one activity entry: six ints, then three strings, then a short-length byte
 * trailer. Read and Write walk the fields in the same fixed order, and any field added to one must
 * be added at the same place in the other, or every later field is misread.
 */
using System;

public class ActivityList
{
    public int operType;
    public int modelType;
    public int activityId;
    public int isHot;
    public int activityType;
    public int type;
    public String activityName;
    public String activityNotice;
    public String activityPic;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        operType = reader.readInt();
        modelType = reader.readInt();
        activityId = reader.readInt();
        isHot = reader.readInt();
        activityType = reader.readInt();
        type = reader.readInt();
        activityName = reader.readUTF();
        activityNotice = reader.readUTF();
        activityPic = reader.readUTF();
        
        // The trailer length is read even when it is zero, so it must always be present in the
        // stream.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(operType);
        writer.writeInt(modelType);
        writer.writeInt(activityId);
        writer.writeInt(isHot);
        writer.writeInt(activityType);
        writer.writeInt(type);
        writer.writeUTF(activityName);
        writer.writeUTF(activityNotice);
        writer.writeUTF(activityPic);
        
        // A zero, null or mismatched trailer is replaced by a bare 0 length, so a reader on the
        // other side never expects bytes that are not sent.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
