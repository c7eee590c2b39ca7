/*
 * Ties unmanaged memory to IDisposable objects. NativePointerHolder frees one stored pointer
 * through NativeModule.FreeMemory. UnicodeStringMarshaler copies a managed string into unmanaged
 * UTF-16 memory and writes that address through a pointer the caller supplies. marshal_context
 * keeps a list of objects and disposes them together. Each public Dispose calls Dispose(true),
 * suppresses finalization and keeps the object reachable until it returns.
 */
using System;
using System.Collections.Generic;

namespace msclr.interop
{
    class context_node_base
    {

        /// <summary>
        /// Static, so both derived holder classes share this one value.
        /// </summary>
        public static bool _Needs_Context = true;
    }

    /// <summary>
    /// Holds one native pointer and releases it through NativeModule.FreeMemory on both the dispose
    /// and the finalize path.
    /// </summary>
    class NativePointerHolder : context_node_base, IDisposable
    {
        unsafe void InternalDispose()
        {
            NativeModule.FreeMemory(_ptr);
            // KeepAlive keeps the object reachable until the free has finished.
            GC.KeepAlive(this);
        }
        unsafe void InternalFinalize()
        {
            NativeModule.FreeMemory(_ptr);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// With disposing true the pointer is freed inline, and with false InternalFinalize frees
        /// it the same way.
        /// </summary>
        unsafe protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                NativeModule.FreeMemory(_ptr);
                GC.KeepAlive(this);
            }
            else
            {
                InternalFinalize();
            }
        }
        unsafe public void Dispose() //IDisposable::Dispose
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        unsafe sbyte* _ptr;
    }

    partial class UnicodeStringMarshaler : context_node_base, IDisposable
    {
        unsafe public UnicodeStringMarshaler(char** _to_object, String _from_object)
        {
            // Allocates unmanaged memory holding the string's UTF-16 characters plus a terminating
            // null; a null string gives IntPtr.Zero, so the caller receives a null pointer.
            _ip = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
            GC.KeepAlive(this);
        }
        void InternalDispose()
        {
            FreeString();
        }
        /// <summary>
        /// Both branches call FreeString, so explicit disposal and finalization release the same
        /// way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeString();
            }
            else
            {
                FreeString();
            }
        }
        public void Dispose() //IDisposable::Dispose
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        System.IntPtr _ip;
    }

    class marshal_context : IDisposable
    {
        /// <summary>
        /// Objects that don't implement IDisposable may be stored but are skipped at cleanup.
        /// </summary>
        internal readonly LinkedList<Object> _clean_up_list;
        public marshal_context()
        {
            _clean_up_list = new LinkedList<Object>();
        }
        void InternalDispose()
        {
            var ienum = _clean_up_list.GetEnumerator();
            // Visits the entries from first to last and does nothing when the list is empty;
            // entries are not removed, so a second Dispose disposes them again.
            if (ienum.MoveNext())
                do
                {
                    var to_del = ienum.Current as IDisposable;
                    if (to_del != null)
                        to_del.Dispose();
                } while (ienum.MoveNext());
        }
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path releases anything; Dispose(false) does nothing.
            if (disposing)
            {
                InternalDispose();
            }
        }
        public void Dispose() //IDisposable::Dispose
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
