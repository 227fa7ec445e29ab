/*
 * Sequential-layout class mirroring a native record of size, handle, coordinates and gesture
 * flags.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal sealed class NativeLayout
{
    public uint Size;
    public IntPtr Handle = IntPtr.Zero;
    public int X;
    public int Y;
    public GestureFlags Flags;
}
