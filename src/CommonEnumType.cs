/// <summary>
/// Int constants of the ornament grab.
/// </summary>
public class CommonEnumType
{
    public static class FunctionEmType
    {
        public const int PentaGrab = (int)EmFunctionID.OrnamentPentaGrab;
    }

    /// <summary>
    /// The type of CG_Grab_OrnamentsChip: one grab, or five at once.
    /// </summary>
    public static class Grab_OrnamentsChip
    {
        public const int type_1 = 1;
        public const int type_2 = 2;
    }
}
