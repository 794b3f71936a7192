/*
 * Context nodes that own unmanaged string buffers made during marshaling and free them through the
 * dispose pattern. AnsiStringContextNode frees its buffer through Module1.DeleteArray, while
 * WideStringContextNode copies a managed string into HGlobal memory and frees it with FreeHGlobal.
 * In both classes the public Dispose frees the buffer and then suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        /// <summary>
        /// Static, so one value is shared by every node; it starts as true.
        /// </summary>
        public static bool _Needs_Context = true;
    }

    internal class AnsiStringContextNode : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private unsafe void ReleaseBuffer()
        {
            Module1.DeleteArray((void*)_ptr);
            // Keeps this object reachable until DeleteArray has been called with _ptr, so the
            // finalizer cannot run during the call.
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseBufferOnFinalize()
        {
            Module1.DeleteArray((void*)_ptr);
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path clears _ptr after freeing it; the other path frees through
            // ReleaseBufferOnFinalize, which leaves the field as it is.
            if (disposing)
            {
                Module1.DeleteArray((void*)_ptr);
                _ptr = null;
                GC.KeepAlive(this);
            }
            else
            {
                ReleaseBufferOnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization because Dispose(true) has already freed the buffer.
            GC.SuppressFinalize(this);
        }
    }

    internal class WideStringContextNode : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// Copies _from_object into new unmanaged memory as null-terminated UTF-16 and writes its
        /// address to *_to_object; that pointer stays valid only until this node frees the memory.
        /// </summary>
        public unsafe WideStringContextNode(char** _to_object, string _from_object)
        {
            IntPtr b = Marshal.StringToHGlobalUni(_from_object);
            _ip = b;
            *_to_object = (char*)_ip.ToPointer();
        }

        private void Release()
        {
            FreeString();
        }

        private void FreeString()
        {
            // Guards against a zero handle; _ip is reset after freeing, so a second call does
            // nothing.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call FreeString, whose zero check and reset make a second disposal do
            // nothing.
            if (disposing)
            {
                FreeString();
            }
            else
            {
                FreeString();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
