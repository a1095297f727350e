/*
 * Half-open range tests for floats: true when min <= number < max, so 45 falls in (45, 90) but not
 * in (0, 45).
 */
using UnityEngine;

public static class FloatExtensions
{
    public static bool IsBetween(this float number, int min, int max)
    {
        if(number < max && number >= min)
        {
            return true;
        }
        return false;
    }

    public static bool IsBetween(this float number, float min, float max)
    {
        if(number < max && number >= min)
        {
            return true;
        }
        return false;
    } 
}
