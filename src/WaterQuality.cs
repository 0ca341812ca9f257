/*
 * Three water quality levels: Low, Medium and High, numbered 0 to 2.
 */
using UnityEngine;


public enum WaterQuality
{
    High = 2,
    Medium = 1,
    Low = 0
}
