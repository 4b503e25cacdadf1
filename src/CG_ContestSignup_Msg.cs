/*
 * Serializes a contest signup request as a count-prefixed list of ArenaEmbattleInfo entries
 * followed by an optional trailer of raw bytes. Read and Write walk the fields in the same order,
 * so the two stay byte-compatible only while that order matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class CG_ContestSignup_Msg
{
    public System.Collections.Generic.List<ArenaEmbattleInfo> contestSignupHeroList = new System.Collections.Generic.List<ArenaEmbattleInfo>();
    public short optionalSize; public byte[] optionalData;


    public CG_ContestSignup_Msg()
    { }

    public void Read(MsgReader reader)
    {
        {
            // The list is prefixed by an int count, and a count of zero or below reads no entries.
            // Entries are appended, so reading into a reused instance keeps any entries it already
            // held.
            int len_contestSignupHeroList = reader.readInt();
            for (int i_contestSignupHeroList=0; i_contestSignupHeroList<len_contestSignupHeroList; i_contestSignupHeroList++)
            {
                ArenaEmbattleInfo v_contestSignupHeroList = new ArenaEmbattleInfo();
                v_contestSignupHeroList.Read( reader );
                this.contestSignupHeroList.Add(v_contestSignupHeroList);
            }
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        int lenTemp;
                lenTemp = this.contestSignupHeroList.Count;
        writer.writeInt((int) lenTemp);
        for (int i=0; i<lenTemp; i++)
        {
            this.contestSignupHeroList[i].Write( writer );
        }
        // Any mismatch between optionalSize and the array drops the trailer and writes a zero size
        // instead.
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
