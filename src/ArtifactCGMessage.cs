/*
 * Builds artifact requests. Each one takes a writer for its id from ObtainWriter, writes artifact
 * and hero keys as longs, closes with a zero short and sends with needWait. The imported generic
 * collections serve the list of succinct properties.
 */
using System.Collections.Generic;

public class ArtifactCGMessage : CGMessage
{

    public static void CG_Equip_Artifact(long heroKey, long artifactKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(14202);
        msgWriter.writeLong(heroKey);
        msgWriter.writeLong(artifactKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Streng_Artifact(long artifactKey, bool needWait = true)
    {
        // Strengthen uses id 11017, outside the 14200 range that the other artifact requests
        // share; its reply is registered as 11018.
        msgWriter = ObtainWriter(11017);
        msgWriter.writeLong(artifactKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Quick_Streng_Artifact(long artifactKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(14204);
        msgWriter.writeLong(artifactKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    public static void CG_Advance_Artifact(long artifactKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(14206);
        msgWriter.writeLong(artifactKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Succinct_Artifact(long artifactKey, List<int> succinctPropList, bool needWait = true)
    {
        msgWriter = ObtainWriter(14208);
        msgWriter.writeLong(artifactKey);

        // The property list goes out as an int count and then one int per entry. For a list {3,
        // 7}, the body after the key is 2, 3, 7. A null list throws on Count before anything is
        // sent.
        int succinctPropListLen = succinctPropList.Count;
        msgWriter.writeInt(succinctPropListLen);
        for (int i = 0; i < succinctPropListLen; i++)
        {
            msgWriter.writeInt(succinctPropList[i]);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Transmit_Artifact(long formArtifactKey, long toArtifactKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(14210);
        // The source artifact key is written before the target key.
        msgWriter.writeLong(formArtifactKey);
        msgWriter.writeLong(toArtifactKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Resolve_Artifact(long artifactKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(14212);
        msgWriter.writeLong(artifactKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    public static void CG_Automatic_Streng_Artifact(long artifactKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(14216);
        msgWriter.writeLong(artifactKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
