using UnityEngine;

/// <summary>
/// Definitions shared by the UI.
/// </summary>
public class CommonDefine
{
    public delegate void voidfunc();

    /// <summary>
    /// Image ids of the medals of ranks 1 to 3, indexed by the rank (index 0 is unused).
    /// </summary>
    public static int[] RankingNum = new int[] { 0, 9001, 9002, 9003 };
    public static int[] RankingNumIcon = new int[] { 0, 9011, 9012, 9013 };

    public static Color sufficientColor = new Color(0f, 1f, 0f);
    public static Color insufficientColor = new Color(1f, 0f, 0f);

    /// <summary>
    /// Who may join a club: everybody, after a check, or nobody (1 to 3, stepped through with
    /// +1 and -1).
    /// </summary>
    public static class ClubLimitType
    {
        public const int FREE = 1;
        public const int AUDIT = 2;
        public const int FORBIDDEN = 3;
    }

    public enum WinLoseType
    {
        None,
        Win,
        Lose,
    }
}
