/*
 * Wraps one native attribute handle: the constructor creates it, set stores key/value pairs on it,
 * and Dispose or the finalizer deletes it once. LsPmgmtContext reads the handle through
 * getNativePointerReference when it is built, but ownership stays here.
 */
using System;
using System.Runtime.InteropServices;
using com.fenrotia.utility;

namespace com.fenrotia.lspmgmtclean
{
    public class LsPmgmtAttribute : IDisposable
    {
        private bool isDisposed;
        private IntPtr nativeLsPmgmtAttribute = IntPtr.Zero;

        public LsPmgmtAttribute()
        {
            // The handle is written into the field by ref. On failure the constructor throws, and
            // the finalizer still deletes any handle that is not IntPtr.Zero.
            int status = LsPmgmtAPI.getInstance().native_fenrotia_persistence_attr_new(ref nativeLsPmgmtAttribute);
            if (status != (int)LsPmgmtConstants.fenrotia_persistence_status_codes.FENROTIA_PERSISTENCE_SUCCESS)
            {
                throw new LsPmgmtException(status, "fenrotia_persistence_attr_new failed");
            }
        }

        public IntPtr getNativePointerReference()
        {
            return nativeLsPmgmtAttribute;
        }

        public void set(string key, string value)
        {
            // A null value becomes IntPtr.Zero. The UTF-8 copy is freed right after the native
            // call and before the status check, so a throw leaves no buffer behind.
            IntPtr nativeValue = CustomUTF8Marshal.stringToByteBuffer(value);

            int status = LsPmgmtAPI.getInstance().native_fenrotia_persistence_attr_set(nativeLsPmgmtAttribute, key, nativeValue);
            Marshal.FreeHGlobal(nativeValue);

            if (status != (int)LsPmgmtConstants.fenrotia_persistence_status_codes.FENROTIA_PERSISTENCE_SUCCESS)
            {
                throw new LsPmgmtException(status, "fenrotia_persistence_attr_set failed");
            }
        }

        ~LsPmgmtAttribute()
        {
            Dispose(false);
        }

        protected void Dispose(bool disposing)
        {
            // Guards against repeated Dispose calls, so attr_delete runs at most once per handle.
            if (isDisposed)
            {
                return;
            }

            if (nativeLsPmgmtAttribute != IntPtr.Zero)
            {
                LsPmgmtAPI.getInstance().native_fenrotia_persistence_attr_delete(nativeLsPmgmtAttribute);
                nativeLsPmgmtAttribute = IntPtr.Zero;
            }

            isDisposed = true;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
