/*
 * Builds a byte buffer from one MemoryStream and the BinaryWriter over it: raw bytes, integers
 * passed through Converter.GetBigEndian, and length-prefixed UTF-8 strings. Callers reset it with
 * ClearStream and read ms after Flush.
 */
using System;
using System.IO;
using System.Text;

public class BytesWriter
{
    public MemoryStream ms;

    public BytesWriter()
    {
        ms = new MemoryStream();
        writer = new BinaryWriter(ms);
    }

    /// <summary>
    /// SetLength(0) also moves the position back to 0, so the next write starts a fresh buffer.
    /// </summary>
    public void ClearStream()
    {
        ms.SetLength(0);
    }

    /// <summary>
    /// Copies the whole of msSrc, whatever its position, onto this buffer at its current position.
    /// </summary>
    public void Write(MemoryStream msSrc)
    {
        msSrc.WriteTo(ms);
    }

    BinaryWriter writer;
    public void writeBytes(byte[] data)
    {
        writer.Write(data);
    }

    public void writeByte(Byte value)
    {
        writer.Write(value);
    }

    public void writeShort(Int16 value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeUShort(UInt16 value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeInt(Int32 value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeLong(Int64 value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeUTF(String value)
    {
        byte[] arry = Encoding.UTF8.GetBytes(value);
        writer.Write(Converter.GetBigEndian(arry.Length));
        writer.Write(arry);
    }

    public void Flush()
    {
        writer.Flush();
    }
}
