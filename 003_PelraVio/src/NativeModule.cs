using System;
using System.Runtime.InteropServices;

/// <summary>
/// The module's native helpers that the managed classes call. Native memory handed out by this
/// module comes from Marshal.AllocHGlobal / StringToHGlobalUni, so it is released with FreeHGlobal.
/// </summary>
static class NativeModule
{
    /// <summary>
    /// Frees a native block; null is ignored.
    /// </summary>
    public static unsafe void FreeMemory(void* _ptr)
    {
        if (_ptr != null)
            Marshal.FreeHGlobal((IntPtr)_ptr);
    }
}

namespace msclr.interop
{
    partial class UnicodeStringMarshaler
    {
        /// <summary>
        /// Frees the copy made by StringToHGlobalUni; a second call finds nothing left to free.
        /// </summary>
        void FreeString()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }
        }
    }
}
