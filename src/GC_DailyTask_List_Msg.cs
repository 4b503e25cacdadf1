/// <summary>
/// Serializes feedback, an integral int, a boxids string, a count-prefixed list of TaskDailyData
/// entries and the optional trailer. Read takes the scalar fields first, then the count, then one
/// TaskDailyData per counted entry through its own Read, matching Write.
/// </summary>
public class GC_DailyTask_List_Msg
{
	public int feedback ;
	public int integral ;
	public string boxids ;
	public System.Collections.Generic.List<TaskDailyData> taskDailys_DatasList = new System.Collections.Generic.List<TaskDailyData>() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		integral = reader.readInt() ;
		
		boxids = reader.readUTF() ;
		
		// The count comes after the string, and a count that is wrong throws off the trailer size
		// read after the loop.
		int taskDailys_DatasListCount = reader.readInt() ;

		for( int _taskDailys_DatasListIndex = 0 ; _taskDailys_DatasListIndex < taskDailys_DatasListCount ; _taskDailys_DatasListIndex++ )
		{
			TaskDailyData _taskDailyData = new TaskDailyData() ;
			_taskDailyData.Read(reader);

			// Entries are appended to the existing list, which Read never clears.
			taskDailys_DatasList.Add(_taskDailyData) ;
		}

		//---------------
		optionalSize = reader.readShort() ;
		if( optionalSize > 0 )
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	//---------------
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback) ;
		
		writer.writeInt(integral) ;
		
		writer.writeUTF(boxids) ;
		
		// Four tasks in the list give count 4 followed by four task bodies in list order.
		int taskDailys_DatasListCount = taskDailys_DatasList.Count ;
		writer.writeInt(taskDailys_DatasListCount) ;

		for( int _taskDailys_DatasListIndex = 0 ; _taskDailys_DatasListIndex < taskDailys_DatasListCount ; _taskDailys_DatasListIndex++ )
		{
			TaskDailyData _taskDailyData = taskDailys_DatasList[_taskDailys_DatasListIndex]; 
			_taskDailyData.Write(writer);
		}

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Only a nonzero optionalSize equal to the array length sends the bytes.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
