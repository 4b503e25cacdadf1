/*
 * Reads big-endian integers from a stream. Each GetBigEndian overload reverses the byte order when
 * BitConverter reports a little-endian machine and otherwise returns the value unchanged. The Read
 * helpers pass BinaryReader's little-endian reads through it.
 */
using System;
using System.IO;

/// <summary>
/// Big-endian helpers: values on the wire are big-endian, this machine is little-endian.
/// </summary>
public static class Converter
{
    public static Int16 GetBigEndian(Int16 value)
    {
        // Example: wire bytes 01 02 read by BinaryReader give 0x0201, and reversing on a
        // little-endian machine restores 0x0102.
        return BitConverter.IsLittleEndian ? System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static UInt16 GetBigEndian(UInt16 value)
    {
        return BitConverter.IsLittleEndian ? System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static Int32 GetBigEndian(Int32 value)
    {
        return BitConverter.IsLittleEndian ? System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static Int64 GetBigEndian(Int64 value)
    {
        return BitConverter.IsLittleEndian ? System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static Int16 ReadShort(BinaryReader reader)
    {
        return GetBigEndian(reader.ReadInt16());
    }

    public static UInt16 ReadUShort(BinaryReader reader)
    {
        return GetBigEndian(reader.ReadUInt16());
    }

    /// <summary>
    /// A single byte has no byte order, so it is returned as read.
    /// </summary>
    public static byte ReadByte(BinaryReader reader)
    {
        return reader.ReadByte();
    }
}
