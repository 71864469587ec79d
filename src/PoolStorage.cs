/*
 * Holds three ThreadStatic stack counters; each thread has its own copies, all starting at zero.
 */
using System;
using VRageMath;

internal class PoolStorage
{
    [ThreadStatic]
    public static uint stackBase = 0U;
    [ThreadStatic]
    public static uint stackPointer = 0U;
    [ThreadStatic]
    public static int stackSize = 0;

    public PoolStorage()
    {
    }

    static PoolStorage()
    {
    }
}
