/*
 * Four structs each wrap a single int and move it through pointers: MoveAssign copies the source's
 * int into the target and sets the source to zero, so afterwards only the target holds the value.
 * A null target makes the call do nothing.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Size = 4 fixes each struct to the size of its one int field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct MovableInt
{
    private int value;

    /// <summary>
    /// Example: target holds 2 and source holds 5; after the call, target holds 5 and source holds
    /// 0.
    /// </summary>
    public static unsafe void MoveAssign(MovableInt* target, MovableInt* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct MovableCounter
{
    private int value;

    public static unsafe void MoveAssign(MovableCounter* target, MovableCounter* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct MovableToken
{
    private int value;

    public static unsafe void MoveAssign(MovableToken* target, MovableToken* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct MovableSlot
{
    private int value;

    public static unsafe void MoveAssign(MovableSlot* target, MovableSlot* source)
    {
        if (target != null)
        {
            target->value = source->value;
            source->value = 0;
        }
    }
}
