using System;

/// <summary>
/// Table-based trigonometry in degrees: sin and cos at a tenth of a degree, asin and acos at steps
/// of 0.001. Init builds the tables.
/// </summary>
public class FastMath
{
    private const int SIN_STEPS_PER_DEGREE = 10;
    private const int ARC_STEPS = 1000;

    private static float[] sinTable;
    private static float[] asinTable;

    public static void Init()
    {
        if (sinTable != null)
            return;

        sinTable = new float[360 * SIN_STEPS_PER_DEGREE];
        for (int i = 0; i < sinTable.Length; i++)
        {
            sinTable[i] = (float)Math.Sin(i * Math.PI / (180.0 * SIN_STEPS_PER_DEGREE));
        }

        // Index 0 is -1, index 2 * ARC_STEPS is 1.
        asinTable = new float[2 * ARC_STEPS + 1];
        for (int i = 0; i < asinTable.Length; i++)
        {
            asinTable[i] = (float)(Math.Asin((i - ARC_STEPS) / (double)ARC_STEPS) * 180.0 / Math.PI);
        }
    }

    public static float fsin(float degree)
    {
        int index = (int)Math.Round(degree * SIN_STEPS_PER_DEGREE) % sinTable.Length;
        if (index < 0)
            index += sinTable.Length;
        return sinTable[index];
    }

    public static float fcos(float degree)
    {
        return fsin(degree + 90f);
    }

    /// <summary>
    /// Values outside [-1, 1] are taken as -1 or 1.
    /// </summary>
    public static float fasin(float value)
    {
        if (value > 1f) value = 1f;
        if (value < -1f) value = -1f;
        return asinTable[(int)Math.Round((value + 1f) * ARC_STEPS)];
    }

    public static float facos(float value)
    {
        return 90f - fasin(value);
    }
}
