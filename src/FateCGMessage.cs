/*
 * Declares an empty request class for hero fate with no send methods.
 */
using PelsaVia_StaticData;

public class FateCGMessage : CGMessage
{
	public FateCGMessage ()
	{
	}
}
