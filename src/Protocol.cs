/*
 * Encodes packets through a reversible chain of byte transforms chosen by the flag byte s, with a
 * header byte c telling the decoder whether the session flags or DEFAULT_S apply, and wraps native
 * Snappy compression around a shared, growable buffer. All DataHelper state is static, so Init or
 * Reset affects every later call, and the stages pass data through c, doff, xkey and buffR.
 * MsgWriter and MsgReader write and read big-endian fields, the writer patching its length before
 * NetService sends it.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

public class DataHelper
{
    /// <summary>
    /// Copied into header bit 0x80 by Encode; Decode uses s only when that bit is set.
    /// </summary>
    public static bool si = false;

	public const byte DEFAULT_S = (byte)0xE0;
	/// <summary>
	/// Stage bits: 0x20 rotation, 0x80 R, 0x10 key XOR, 0x40 add-and-invert, so 0xE0 runs every
	/// stage but the XOR. Bits 0x01, 0x02 and 0x04 only shape the key in InitX.
	/// </summary>
	public static byte s = DEFAULT_S;
	public static byte c = 0;
	
	private const int BUFFER_SIZE_MAX = 1024 * 512;
	
	public static int XOR_KEY = 100;
	
	public const int KEY_LENGTH = 64;
	
	
	public static int keyLen = KEY_LENGTH;
	public static byte[] xkey = new byte[KEY_LENGTH];
	
	public static byte[] akey;
	
	public static int doff = 0;
	
	private static int e = 2121;
	private static int d = 5327;
	private static int pq = 201760;
	
	/// <summary>
	/// EncodeR and DecodeR write here and return 0 when their input, or EncodeR's output, would
	/// exceed 32768 bytes.
	/// </summary>
	private static int buffRSize = 0x8000;
	private static byte[] buffR = new byte[buffRSize];

    //snappy
    [DllImport("Snappy")]
    private static extern int lib_snappy_compress(byte[] input, int inputLength, byte[] output,int _maxOutPutLength);

    [DllImport("Snappy")]
    private static extern int lib_snappy_uncompress(byte[] input, int inputLength, byte[] output, int _maxOutPutLength);
    private static int ms_bufferSize = 65536;
    private static byte[] ms_buffer = new byte[ms_bufferSize];
    
	
	public static void Reset()
	{
		si = false;
		s = DEFAULT_S;
	}
	public static void Init(byte b,int PQ,int E,int D,byte[] key)
	{
		si = true;//开始加密
		s = b;
		akey = key;
		InitR(PQ,E,D);
	}
	
	/// <summary>
	/// Runs rotation, R, key XOR, then add-and-invert, which Decode undoes in reverse; stages that
	/// run before R change the caller's buf in place.
	/// </summary>
	public static byte[] Encode (byte[] buf,int size,byte b)
	{
		c = b;
		if (si)
		{
			c |= 0x80;
		}
		else
		{
			c &= 0x7f;
		}
		if ((s & 0x20) != 0)
		{
		    EncodeO(buf, size,0);
		}
		
		if ((s & 0x80) != 0)
		{ 
		    // Later stages work on buffR with R's new length.
		    size = EncodeR(buf, size,0);
			buf = buffR;
		}
		if ((s & 0x10) != 0)
		{
			InitX(s, c);
			EncodeX(buf, size,0);
		}
		if ((s & 0x40) != 0)
		{
		    EncodeD(buf, size, 0);
		}
		// Shifts the data one place into a new array behind c: 10 encoded bytes give an 11-byte
		// packet.
		buf = GetNewBuffer(buf,size,0,size+1,1);
		buf[0]=c;
		return buf;
	}
	
	public static byte[] Decode (byte[] buf, int size)
	{
		c = buf[0];
		byte a;
		if ((c & 0x80) != 0)
		{
			a = s;
		}
		else
		{
			a = DEFAULT_S;
		}
		int i=1;

		if ((a & 0x40) != 0)
		{ 
		    DecodeD(buf,size-i,i);
		}
		if ((a & 0x10) != 0)
		{
			InitX(a, c);
			DecodeX(buf, size-i,i);
		}
		if ((a & 0x80) != 0)
		{
		    size = DecodeR(buf, size - i, i);
			// R output starts at index 0 of buffR, unlike buf, whose data follows the header at
			// index 1.
			buf = buffR;
			i=0;
		}
		if ((a & 0x20) != 0)
		{
		    DecodeO(buf, size-i,i);
		}
        return GetNewBuffer(buf,size,i,size-i,0);
    }
    /// <summary>
    /// Copies min(srcSize, dstSize) bytes; the offsets do not reduce that count.
    /// </summary>
    public static byte[] GetNewBuffer(byte[] src,int srcSize,int srcOff,int dstSize,int dstOff)
    {
	    int min=srcSize<dstSize?srcSize:dstSize;
	    byte[] dst=new byte[dstSize];
	    for(int i=0;i<min;++i)
	    {
	        dst[i+dstOff]=src[i+srcOff];
	    }
        return dst;
    }
    
	/// <summary>
	/// With XOR_KEY 100, 0x10 becomes 16+100 = 0x74, then flips to 0x8B; the sum wraps modulo 256.
	/// </summary>
	public static void EncodeD(byte[] buf, int size,int off=0)
	{

        int i;
		int m = (XOR_KEY%0xFF);
		m = m >= 0 ? m : (-m);
		for (i=off; i<size+off; i++)
		{
			int p = (int)(buf[i] & 0xFF);
			p += m;
			if (p > 0xFF)
			{
				p -= 0x100;
			}
			p ^= 0xFF;
			buf[i] = (byte)p;  
		}
	}
	public static void DecodeD(byte[] buf, int size,int off=0)
	{
		int i;
		int m = (XOR_KEY%0xFF);
		m = m >= 0 ? m : (-m);
		for (i=off; i<size+off; i++)
		{
			int p = (int)(buf[i] & 0xFF);
			p ^= 0xFF;
			// 0x8B flips back to 116, and subtracting 100 gives 0x10; a value below m has 256
			// added first.
			p = (p >= m)?(p-m):(0x100+p - m);
			buf[i] = (byte)p;  
		}
	}
	
	/// <summary>
	/// xkey is akey rotated to a start taken from header bits 0x01, 0x04, 0x10 and 0x40 (adding 32,
	/// 16, 8, 4): a 64-byte key with c = 0x05 starts at 48. A null akey leaves xkey and keyLen
	/// unchanged.
	/// </summary>
	public static void InitX(byte tort, byte crypt)
	{
	    if(akey == null)
	        return;
	    if(akey.Length != xkey.Length)
	    {
	        xkey = new byte[akey.Length];
	    }
		keyLen = akey.Length;
		int offset = 0;
		if ((crypt & 0x01) != 0)
		{
			offset += KEY_LENGTH/2;
		}
		if ((crypt & 0x04) != 0)
		{ 
		    offset += KEY_LENGTH/4;
		}
		if ((crypt & 0x10) != 0)
		{ 
		    offset += KEY_LENGTH/8;
		}
		if ((crypt & 0x40) != 0)
		{
		    offset += KEY_LENGTH/16;
		}
		// Bit 0x04 walks the key backwards: start 48 becomes 111, wraps to 47, then akey[46] and
		// down.
		bool flag = ((tort & 0x04) != 0);
		if (flag)
		{
			offset += keyLen - 1;
		}

		int i;
		for (i = 0; i < keyLen; i++)
		{
			if (offset >= keyLen)
			{
				offset -= keyLen;
			}
			xkey[i] = akey[offset];
			if (flag)
			{
				offset += (keyLen - 1);
			}
			else
			{
				offset++;
			}
		}
		// Bits 0x01 and 0x02 cut the part of the key used by 8 and 16 bytes.
		if ((tort & 0x01) != 0)
		{
			keyLen -= KEY_LENGTH/8;
		}
		if ((tort & 0x02) != 0)
		{
			keyLen -= KEY_LENGTH/4;
		}
	}
	
	/// <summary>
	/// DecodeX is identical, so both sides need the same s, c and akey.
	/// </summary>
	public static void EncodeX(byte[] buf, int size,int off=0)
	{

        int pos = 0;
		int i;
		for (i=off; i<size+off; i++)
		{
			if (pos >= keyLen)
			{
				pos = 0;
			}
			int a = buf[i] & 0xFF;
			a ^= (int)(xkey[pos] & 0xFF);
			buf[i] = (byte)a;
			pos++;
		}
	}
	public static void DecodeX(byte[] buf, int size,int off=0)
	{
		int pos = 0;
		int i;
		for (i=off; i<size+off; i++)
		{
			if (pos >= keyLen)
			{
				pos = 0;
			}
			int a = buf[i] & 0xFF;
			a ^= (int)(xkey[pos] & 0xFF);
			buf[i] = (byte)a;
			pos++;
		}
	}
    
	public static void EncodeO(byte[] buf, int size,int off=0)
	{
		doff = c & 63;
		Offset(buf,doff, size,off);
	}
	public static void DecodeO(byte[] buf, int size,int off=0)
	{
	    doff = c & 63;
        // Rotates by size minus the amount; C# % can be negative, so size 5 with amount 7 gives
        // -2, then 3.
        doff = (size - doff) % size;
        if (doff < 0)
        {
            doff += size;
        }
        Offset(buf,doff,size,off);
    }
    /// <summary>
    /// Left-rotates in place one cycle of positions at a time: [a,b,c,d,e] with doff 2 becomes
    /// [c,d,e,a,b].
    /// </summary>
    public static void Offset(byte[] buf, int doff, int size,int off=0)
	{
	    int start = 0;
        int moved = 0;
        while (moved != size)
        {
            byte p = buf[off + start];
            int i = start;
            int j = (i + doff) % size;
            while (j != start)
            {
                buf[off + i] = buf[off + j];
                i = j;
                j = (i + doff) % size;
                moved++;
            }
            buf[off + i] = p;
            moved++;
            ++start;
        }
    }
	
	
	/// <summary>
	/// A round trip needs e·d to leave remainder 1 modulo pq.
	/// </summary>
	public static void InitR(int ppqq,int ee,int dd)
	{
		e = ee;
		d = dd;
		pq = ppqq;
	}
	
	/// <summary>
	/// Multiplies each little-endian byte pair by e modulo pq and writes the product into buffR as
	/// 6-bit groups, low group first.
	/// </summary>
	public static int EncodeR(byte[] buf, int size,int off=0)
	{
		size += off;
		if (size > buffRSize)
		{ 
			return 0;
		}
		int v = 0;
		int eoff = 0;

		int temp = 0;
		int temp2 = 0;
		int i;
		for (i=off; i<size;)
		{
			v = (int)(buf[i++] & 0xFF);
			if (i < size)
			{
				v |= (int)((buf[i++] << 8) & 0xFF00);
				temp2 = 1;
			}
			else
			{
				temp2 = 0;
			}
			v *= e;
			v %= pq;
			temp=0;
			do
			{
				if (eoff >= buffRSize)
				{
					return 0;
				}
				// Tags: 0x40 on a first group that came from two bytes, then 0x80 and 0xC0. Bytes
				// 01 00 with e 2121 and pq 201760 give 2121 = 9 + 33·64, written as 0x49, 0xA1.
				buffR[eoff] = (byte)v;
				buffR[eoff]&=63;

				if (temp == 0 && temp2 != 0)
				{
					buffR[eoff] |= 0x40;
				}
				else if (temp == 1)
				{
					buffR[eoff] |= 0x80;
				}
				else if (temp == 2)
				{
					buffR[eoff] |= 0xC0;
				}
				eoff++;
				temp ++;
				v >>= 6;
			}
			while (v != 0);
		}
		return eoff;
	}
	
	/// <summary>
	/// A byte without bit 0x80 starts a value and the others add six bits above it. Each value
	/// times d modulo pq yields one byte, or two if its start byte had 0x40.
	/// </summary>
	public static int DecodeR(byte[] buf, int size,int off=0)
	{
		size += off;
		if (size > buffRSize)
		{ 
			return 0;
		}
		int v = 0;
		int doff = 0;
		int temp = 0;
		int temp2 = 0;
		int i;
		for (i=off; i<size; i++)
		{
			if ((buf[i] & 0x80) == 0)
			{
				if(temp!=0)
				{
				    v *= d;
                    v %= pq;
                    buffR[doff++] = (byte)(v & 0xFF);
                    if (temp2 != 0)
                    {
                        v >>= 8;
                        buffR[doff++] = (byte)(v & 0xFF);
                    }
				    temp=0;
				}
				temp2 = buf[i] & 0x40;
				v = buf[i] & 0x3F;
				temp = 1;
			}
			else
			{
				// The second group shifts by 6 and the third by 12: 0x49, 0xA1 rebuild 2121.
				v |= (buf[i] & 0x3F) << ((6 * temp) & 0x1F);
				temp ++;
			}
		}
		
        // Flushes the last value, which no start byte follows.
        if (temp != 0)
        {
            v *= d;
            v %= pq;
            buffR[doff++] = (byte)(v & 0xFF);
            if (temp2 != 0)
            {
                v >>= 8;
                buffR[doff++] = (byte)(v & 0xFF);
            }
            temp = 0;
        }
	    return doff;
	}

    public static byte[] GetMsBuffer(int length)
    {
        byte[] retb = new byte[length];
        for (int i = 0; i < length; i++)
        {
            retb[i] = ms_buffer[i];
        }
        return retb;
    }
    /// <summary>
    /// Doubles at least once until len fits: 65536 with len 100000 gives 131072. Over 512 KiB it
    /// refuses and keeps the old buffer.
    /// </summary>
    public static bool RebuildBuffer(int len)
    {
        int newSize = ms_bufferSize;
        do
        {
            newSize *= 2;
        }
        while (newSize < len);

        if (len > BUFFER_SIZE_MAX)
        {
            TDDebug.LogNet("Snappy Build Buffer Failed. Size=" + newSize, DebugLevel.Error);
            return false;
        }

        TDDebug.LogNet("Snappy Build Buffer Success. Size=" + newSize, DebugLevel.Warning);
        ms_bufferSize = newSize;
        ms_buffer = new byte[ms_bufferSize];
        return true;
    }
    /// <summary>
    /// Grows only for input larger than the buffer; zero from the native call or a refused growth
    /// returns null.
    /// </summary>
    public static byte[] compress(byte[] input, int inputLength)
    {
        if(ms_bufferSize < inputLength)
        {
            if(!RebuildBuffer(inputLength))
            {
                return null;
            }
        }

        int len = lib_snappy_compress(input, inputLength, ms_buffer, ms_bufferSize);
        if (len != 0)
            return GetMsBuffer(len);
        return null;
    }
    public static byte[] uncompress(byte[] input, int inputLength)
    {
        int len = lib_snappy_uncompress(input, inputLength, ms_buffer, ms_bufferSize);

        if (len != 0)
        {
            return GetMsBuffer(len);
        }

        // After a failed call, grows to at least ten times the input and retries; the size check
        // then fails, so a second failure returns null. 10000 input bytes retry with 131072.
        if (ms_bufferSize < inputLength * 10 && RebuildBuffer(inputLength*10))
        {
            return uncompress(input,inputLength);
        }
        
        return null;
    }
}



/// <summary>
/// Same transform as DataHelper.EncodeD and DecodeD, with its own XOR_KEY.
/// </summary>
public class LLXORHelper
{
    public static int XOR_KEY = 100;
    public static void EnCode(byte[] buf,int size, int off = 0)
    {
        int i;
        int m = (XOR_KEY % 0xFF);
        m = m >= 0 ? m : (-m);
        for (i = off; i < off + size; i++)
        {
            int p = (int)(buf[i] & 0xFF);
            p += m;
            if (p > 0xFF)
            {
                p -= 0x100;
            }
            p ^= 0xFF;
            buf[i] = (byte)p;
        }
    }
    
    public static void DeCode(byte[] buf, int size, int off = 0)
    {
        int i;
        int m = (XOR_KEY % 0xFF);
        m = m >= 0 ? m : (-m);
        for (i = off; i < off+size; i++)
        {
            int p = (int)(buf[i] & 0xFF);
            p ^= 0xFF;
            p = (p >= m) ? (p - m) : (0x100 + p - m);
            buf[i] = (byte)p;
        }
    }
}



#region Reader

namespace com.game.module.net {
/// <summary>
/// Reads fields in order from a byte array; numbers pass through Converter.GetBigEndian, matching
/// MsgWriter.
/// </summary>
public class MsgReader
{
    public MemoryStream ms;
    public BinaryReader reader;

    public MsgReader(byte[] byteArray)
    {
        ms = new MemoryStream(byteArray);
        reader = new BinaryReader(ms);
    }

    public void ClearStream()
    {
        ms.SetLength(0);
    }

    public byte[] readBytes(int len)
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

    public int readSafeInt()
    {
        return Converter.GetBigEndian(reader.ReadInt32());
    }

    public long readLong()
    {
        return Converter.GetBigEndian(reader.ReadInt64());
    }

    /// <summary>
    /// A 4-byte length, then that many UTF-8 bytes, as writeUTF writes them.
    /// </summary>
    public string readUTF()
    {
        int strLength = Converter.GetBigEndian(reader.ReadInt32());
        byte[] bytelist = reader.ReadBytes(strLength);
        return System.Text.Encoding.UTF8.GetString(bytelist, 0, bytelist.Length);
    }
}
#endregion Reader

#region Writer
/// <summary>
/// Init clears the stream and writes the header, body writes follow, and SendPackage patches the
/// length.
/// </summary>
public class MsgWriter
{
    public const short SERIAL_NUMBER_MAX = 10000;

    public MemoryStream ms;
    private BinaryWriter writer;
    
    public float sendRealtime;
    public long sendTimeOnserverTime;

    public short messageID;
    public short serialID;

    public bool msgNeedShowLoading;
    public bool sendException;
    public short sendTimes;

    public MsgWriter()
    {
        ms = new MemoryStream();
        writer = new BinaryWriter(ms);
    }

    /// <summary>
    /// Shared across writers; Init issues 0 to 9999, then wraps.
    /// </summary>
    public static short serialNumber = 0;
    /// <summary>
    /// Header: serial 2 bytes, uniqueId 4, length placeholder 2, message ID 2.
    /// </summary>
    public void Init(short msgID)
    {
        serialID = serialNumber++;
        if (serialNumber == SERIAL_NUMBER_MAX)
        {
            serialNumber = 0;
        }

        messageID = msgID;
        msgNeedShowLoading = true;
        sendException = false;
        sendTimes = 0;
        ms.SetLength(0);

        writeShort(serialID);
        writeSafeInt((int)LoginManager.uniqueId);
        writeUShort(0);
        writeShort(msgID);
    }
    
    public void Release()
    {
        CGMessage.RecycleWriter(this);
    }

    public void SendPackage(bool needWait)
    {
        msgNeedShowLoading = needWait;
        writer.Flush();
        // Length counts from offset 6 to the end: a 10-byte body in a 20-byte stream writes 14.
        writer.Seek(2 + 4, SeekOrigin.Begin);
        writeUShort((ushort)(ms.Length - 2 - 4));
        writer.Seek(0, SeekOrigin.End);
        writer.Flush();
        NetService.SendPackage(this);
    }

    public void Write(MemoryStream msSrc)
    {
        msSrc.WriteTo(ms);
    }
    public void writeBytes(byte[] data)
    {
        writer.Write(data);
    }

    public void writeByte(byte value)
    {
        writer.Write(value);
    }

    public void writeShort(short value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeUShort(ushort value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeInt(int value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeSafeInt(int value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeLong(long value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeUTF(string value)
    {
        byte[] bytelist = System.Text.Encoding.UTF8.GetBytes(value);
        writer.Write(Converter.GetBigEndian(bytelist.Length));
        writer.Write(bytelist);
    }
}
}

#endregion Writer
