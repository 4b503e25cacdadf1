/*
 * Decodes and encodes a result code and a list of SignInInfo records, then the optional byte block
 * headed by a short length. The int count comes before the records because they have no
 * terminator.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_SignIn_Msg
{
    public int feedback;
    public List<SignInInfo> signInList = new List<SignInInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_SignIn_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();

        {
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                SignInInfo item = new SignInInfo();
                item.Read(reader);
                signInList.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            // readBytes takes the length just read, so a size of 10 consumes exactly 10 more
            // bytes.
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);

        
        {
            int size = signInList.Count;
            // The count is written even for an empty list, so the reader always finds an int here.
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                signInList[i].Write(writer);
            }
        }
        // Write never sends a length that disagrees with the bytes that follow it.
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
