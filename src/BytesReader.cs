/*
 * Wraps a byte array in a MemoryStream and BinaryReader and reads values from the current
 * position. Multi-byte integers pass through Converter.GetBigEndian after BinaryReader reads them,
 * so they come back in the byte order BytesWriter produces.
 */
using System;
using System.IO;
using System.Text;

public class BytesReader
{
    public MemoryStream ms;
    public BinaryReader reader;

    public BytesReader(byte[] byteArray)
    {
        ms = new MemoryStream(byteArray);
        reader = new BinaryReader(ms);
    }

    public void ClearStream()
    {
        ms.SetLength(0);
    }

    public byte[] readBytes(Int16 len)
    {
        return reader.ReadBytes(len);
    }

    public byte readByte()
    {
        return reader.ReadByte();
    }

    public short readShort()
    {
        return Converter.GetBigEndian(reader.ReadInt16());
    }

    public int readInt()
    {
        return Converter.GetBigEndian(reader.ReadInt32());
    }

    public long readLong()
    {
        return Converter.GetBigEndian(reader.ReadInt64());
    }

    /// <summary>
    /// Reads a four-byte length, then that many UTF-8 bytes, in the layout BytesWriter.writeUTF
    /// writes.
    /// </summary>
    public String readUTF()
    {
        int size = Converter.GetBigEndian(reader.ReadInt32());
        byte[] arry = reader.ReadBytes(size);
        return Encoding.UTF8.GetString(arry, 0, arry.Length);
    }
}
