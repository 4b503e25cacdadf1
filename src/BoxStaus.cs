/// <summary>
/// Values are not in order of progress: none 0, Opened 1, CanOpen 2, close 3.
/// </summary>
public enum BoxStaus
{
	none	= 0, //未获得任何积分
	Opened	= 1, //已开启
	CanOpen	= 2,//可开启
	close	= 3,//未开启
}
