using FengBao_StaticData;
using System.Collections.Generic;

/// <summary>
/// Artifact list response: feedback, count-prefixed ArtifactData, trailer.
/// </summary>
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
        // Each ArtifactData reads itself, and a count of zero or less yields an empty list.
        // Entries accumulate across repeated reads.
        int ____showArtifactListSize = reader.readInt();
        for (int i = 0; i< ____showArtifactListSize; ++i) {
            ArtifactData ___showArtifactList = new ArtifactData();
            ___showArtifactList.Read(reader);
            showArtifactList.Add(___showArtifactList);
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
        int ____showArtifactListSize = showArtifactList.Count;
        writer.writeInt(____showArtifactListSize);
        for (int i = 0; i < ____showArtifactListSize; ++i) {
            ArtifactData ___showArtifactList = showArtifactList[i];
            ___showArtifactList.Write(writer);
        }
        }
        // Bytes are written only when optionalData's length equals optionalSize. Otherwise a zero
        // size goes out.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
