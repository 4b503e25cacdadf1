/*
 * Encodes one artifact record: ids, level, grade and cost ints, plus two longs, artifactKey and
 * heroKey. These are followed by a counted list of SuccinctPropData and the short-length trailer.
 * Each list element serializes itself through the same reader or writer, so the element encoding
 * sits inline in the stream. Write mirrors Read's order field by field.
 */
using System.Collections.Generic;


public class ArtifactData
{

    public long artifactKey;
    public int artifactId;
    public int lv;
    public int artifactGrade;
    public long heroKey;
    public int artifactLuck;
    public int strengCost;
    public int advanceCost;
    public int succinctCost;
    public List<SuccinctPropData> succinctPropList = new List<SuccinctPropData>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        artifactKey = reader.readLong();
        artifactId = reader.readInt();
        lv = reader.readInt();
        artifactGrade = reader.readInt();
        // heroKey is read as a long between two int fields, so the layout is not uniformly 4-byte.
        heroKey = reader.readLong();
        artifactLuck = reader.readInt();
        strengCost = reader.readInt();
        advanceCost = reader.readInt();
        succinctCost = reader.readInt();
        // The int count decides how many property records follow; zero or negative yields none.
        // Each one is added to the existing list.
        int succinctPropListSize = reader.readInt();
        for (int i = 0; i < succinctPropListSize; i++)
        {
            SuccinctPropData _succinctPropList = new SuccinctPropData();
            _succinctPropList.Read(reader);
            succinctPropList.Add(_succinctPropList);
        }
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(artifactKey);
        writer.writeInt(artifactId);
        writer.writeInt(lv);
        writer.writeInt(artifactGrade);
        writer.writeLong(heroKey);
        writer.writeInt(artifactLuck);
        writer.writeInt(strengCost);
        writer.writeInt(advanceCost);
        writer.writeInt(succinctCost);
        // The count is taken from the list at write time, so it always matches the records that
        // follow.
        int succinctPropListSize = (int)succinctPropList.Count;
        writer.writeInt(succinctPropListSize);
        for (int i = 0; i < succinctPropListSize; i++)
        {
            succinctPropList[i].Write(writer);
        }
        
        // Mismatched, null or zero-length trailers are written as just length 0.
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
