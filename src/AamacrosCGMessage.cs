/// <summary>
/// Declares a CGMessage subclass with no members, so it adds no requests.
/// </summary>
public class AamacrosCGMessage : CGMessage
{

}
