/*
 * Holds battle progress counters as nine ints plus the optional trailer; Read and Write list them
 * in the same sequence, which is the only thing that tells the fields apart on the wire.
 */
using UnityEngine;

public class RoleWarBean
{
	public int curMapId;
	public int curWaveId;
	public int maxWaveEssence;
	public int maxWave;
	public int maxHardWave;
	public int eliteWaveUseTimes;
	public int eleteWaveBuyTimes;
	public int hardWaveUseTimes;
	public int hardWaveBuyTimes;
	public short optionalSize;
	public byte[] optionalData;

	public RoleWarBean() { }

	public void Read (MsgReader reader)
	{
		curMapId = reader.readInt ();
		curWaveId = reader.readInt ();
		maxWaveEssence = reader.readInt ();
		maxWave = reader.readInt ();
		maxHardWave = reader.readInt ();
		// The use and buy counts come in pairs, elite then hard; all nine values share one type,
		// so swapping two lines would compile and silently exchange their values.
		eliteWaveUseTimes = reader.readInt ();
		eleteWaveBuyTimes = reader.readInt ();
		hardWaveUseTimes = reader.readInt ();
		hardWaveBuyTimes = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (curMapId);
		writer.writeInt (curWaveId);
		writer.writeInt (maxWaveEssence);
		writer.writeInt (maxWave);
		writer.writeInt (maxHardWave);
		writer.writeInt (eliteWaveUseTimes);
		writer.writeInt (eleteWaveBuyTimes);
		writer.writeInt (hardWaveUseTimes);
		writer.writeInt (hardWaveBuyTimes);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
