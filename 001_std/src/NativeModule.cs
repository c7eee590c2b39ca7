/// <summary>
/// The module's native helpers that the managed classes call. Native memory handed out by this
/// module comes from Marshal.AllocHGlobal / StringToHGlobalUni, so it is released with FreeHGlobal.
/// </summary>
internal static unsafe class NativeModule
{
    public static void FreeMemory(System.SByte* _ptr)
    {
        if (_ptr != null)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)_ptr);
        }
    }

    /// <summary>
    /// Tears the native state down to its empty form; the block itself stays allocated.
    /// </summary>
    public static void DestroyResourceState(std.NativeResourceState* _state)
    {
        if (_state != null)
        {
            *_state = default(std.NativeResourceState);
        }
    }

    /// <summary>
    /// Releases a block; the size is that of the object, as a sized delete receives it.
    /// </summary>
    public static void DeleteObject(void* _object, System.UInt64 _size)
    {
        if (_object != null)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)_object);
        }
    }

    /// <summary>
    /// Resets a stream buffer and its view to empty.
    /// </summary>
    public static void ReleaseStreamBuffer(std.NativeStreamBuffer* _buffer, std.NativeStreamView* _view)
    {
        if (_buffer != null)
        {
            *_buffer = default(std.NativeStreamBuffer);
        }
        if (_view != null)
        {
            *_view = default(std.NativeStreamView);
        }
    }

    /// <summary>
    /// The module's string-table lookup. The table lives in the native module, which is not part of
    /// this build, so every id reads as missing (null); the callers cope with null.
    /// </summary>
    public static System.String _GetSysString(System.Int32 _id)
    {
        return null;
    }
}

namespace std
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeResourceState
    {
        private System.Int64 data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeStreamBuffer
    {
        private System.Int64 data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeStreamView
    {
        private System.Int64 data;
    }
}

namespace msclr.interop
{
    internal partial class NativeStringHolder
    {
        /// <summary>
        /// Frees the copy made by StringToHGlobalUni; a second call finds nothing left to free.
        /// </summary>
        private void FreeString()
        {
            if (_ip != System.IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(_ip);
                _ip = System.IntPtr.Zero;
            }
        }
    }
}

namespace talveVel
{
    public partial class CLordaLiaControlCLR
    {
        /// <summary>
        /// The browser's user-data folder: one writable folder per user, shared by every instance.
        /// </summary>
        private static void SetPitDataPath()
        {
            m_strPitDataPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "talveVel", "WebView2");
        }

        /// <summary>
        /// The receiver handed to the host object for a part the page has made ready (its name and
        /// properties). Handing it on to the CAD side goes through the native wrapper, which this
        /// code never creates, so the part is only traced.
        /// </summary>
        private void DownloadReadyObject(System.String _strName, System.Collections.Generic.Dictionary<System.String, System.Object> _dictProperties)
        {
            System.Diagnostics.Debug.Print("DownloadReadyObject: {0} ({1} properties)", _strName, _dictProperties == null ? 0 : _dictProperties.Count);
        }
    }

    internal partial class CLordaLiaPaletteSetCLR
    {
        public CLordaLiaPaletteSetCLR()
        {
            m_ctrl3dFindItWebControl = new CLordaLiaControlCLR("https://www.3dfindit.com/?webview=WEBVIEW2");
            Add("CLordaLiaControlCLR", m_ctrl3dFindItWebControl);
            StateChanged += new System.EventHandler<Autodesk.AutoCAD.Windows.PaletteSetStateEventArgs>(PaletteSetStateEventHandler);
            SizeChanged += new System.EventHandler<Autodesk.AutoCAD.Windows.PaletteSetSizeEventArgs>(PaletteSetSizeEventHandler);
        }
    }
}
