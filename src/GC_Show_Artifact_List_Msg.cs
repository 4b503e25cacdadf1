/*
 * Encodes a reply listing artifacts: a feedback code, a 32-bit count with that many artifact
 * records, then an optional byte block, read and written in one shared order.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_Artifact_List_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 神器信息列表
    /// </summary>
    public List<ArtifactData> showArtifactList = new List<ArtifactData>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_Artifact_List_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
        {
        // Each record reads itself from the reader and is appended after any existing list items.
        int showArtifactListSize = reader.readInt();
        for (int i = 0; i< showArtifactListSize; ++i) {
            ArtifactData item = new ArtifactData();
            item.Read(reader);
            showArtifactList.Add(item);
        }
        }
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
        {
        // The written count comes from the list's current size.
        int showArtifactListSize = showArtifactList.Count;
        writer.writeInt(showArtifactListSize);
        for (int i = 0; i < showArtifactListSize; ++i) {
            ArtifactData item = showArtifactList[i];
            item.Write(writer);
        }
        }
        // Only a nonzero size that equals the array length sends the bytes.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
