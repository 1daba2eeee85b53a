/*
 * Owns one native persistence context created for a device number and an optional
 * LsPmgmtAttribute, and runs repair, reset and getInfo on it. Each operation converts its strings
 * to NUL-terminated UTF-8 buffers, calls through LsPmgmtAPI.getInstance, and frees the buffers. It
 * then throws LsPmgmtException for any status except success. The handle is released once, by
 * Dispose or by the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using com.fenrotia.utility;

namespace com.fenrotia.lspmgmtclean
{
    public class LsPmgmtContext : IDisposable
    {
        private bool isDisposed;

        public LsPmgmtContext(int device) : this(device, null) {}

        private IntPtr nativePmgmtContext = IntPtr.Zero;

        public LsPmgmtContext(int device, LsPmgmtAttribute attribute)
        {
            // A null attribute, or one already disposed, sends IntPtr.Zero, which is the same as
            // passing no attribute.
            IntPtr nativeAttribute = (attribute == null) ? IntPtr.Zero : attribute.getNativePointerReference();

            // The ref argument stores the new handle straight into nativePmgmtContext. On failure
            // the constructor throws, so the caller never gets the object, but the finalizer still
            // runs Dispose(false) on it.
            int status = LsPmgmtAPI.getInstance().native_fenrotia_persistence_context_new(device, nativeAttribute, ref nativePmgmtContext);
            if (status != (int)LsPmgmtConstants.fenrotia_persistence_status_codes.FENROTIA_PERSISTENCE_SUCCESS)
            {
                throw new LsPmgmtException(status, "fenrotia_persistence_context_new failed");
            }
        }
        
        public IntPtr getNativePointerReference()
        {
            return nativePmgmtContext;
        }

        public int repair(string persistence_scope)
        {
            IntPtr nativePersistenceScope = CustomUTF8Marshal.stringToByteBuffer(persistence_scope);

            int status = LsPmgmtAPI.getInstance().native_fenrotia_persistence_repair(nativePmgmtContext, nativePersistenceScope);
            // The buffer is freed before the status check, so a failing call does not leak the
            // scope buffer. A null scope was never allocated and goes down as IntPtr.Zero.
            Marshal.FreeHGlobal(nativePersistenceScope);

            if (status != (int)LsPmgmtConstants.fenrotia_persistence_status_codes.FENROTIA_PERSISTENCE_SUCCESS)
            {
                throw new LsPmgmtException(status, "fenrotia_persistence_repair failed");
            }

            return status;
        }
        public int reset(string persistence_scope)
        {
            IntPtr nativePersistenceScope = CustomUTF8Marshal.stringToByteBuffer(persistence_scope);

            int status = LsPmgmtAPI.getInstance().native_fenrotia_persistence_reset(nativePmgmtContext, nativePersistenceScope);
            Marshal.FreeHGlobal(nativePersistenceScope);

            if (status != (int)LsPmgmtConstants.fenrotia_persistence_status_codes.FENROTIA_PERSISTENCE_SUCCESS)
            {
                throw new LsPmgmtException(status, "fenrotia_persistence_reset failed");
            }
            return status;
        }

        public string getInfo(string scope, string query)
        {
            IntPtr nativeScope = CustomUTF8Marshal.stringToByteBuffer(scope);
            IntPtr nativeQuery = CustomUTF8Marshal.stringToByteBuffer(query);
            // This receives a native-allocated buffer. It must go back through
            // native_fenrotia_persistence_free and not Marshal.FreeHGlobal.
            IntPtr nativeInfo = IntPtr.Zero;

            int status = LsPmgmtAPI.getInstance().native_fenrotia_persistence_get_info(nativePmgmtContext, nativeScope, nativeQuery, ref nativeInfo);

            // The input buffers are freed straight after the call, before any throw. nativeInfo is
            // left alone on failure, since the interface only promises a buffer on success.
            Marshal.FreeHGlobal(nativeScope);
            Marshal.FreeHGlobal(nativeQuery);

            if (status != (int)LsPmgmtConstants.fenrotia_persistence_status_codes.FENROTIA_PERSISTENCE_SUCCESS)
            {
                throw new LsPmgmtException(status, "fenrotia_persistence_get_info failed");
            }

            string info = CustomUTF8Marshal.byteBufferToString(nativeInfo);

            // The text is copied into a managed string first, because the native buffer is gone
            // after this call. A null nativeInfo yields a null result.
            LsPmgmtAPI.getInstance().native_fenrotia_persistence_free(nativeInfo);

            return info;
        }

        protected void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            // After this the field is IntPtr.Zero, so any later repair, reset or getInfo passes a
            // zero handle down to native code.
            if (nativePmgmtContext != IntPtr.Zero)
            {
                LsPmgmtAPI.getInstance().native_fenrotia_persistence_context_delete(nativePmgmtContext);
                nativePmgmtContext = IntPtr.Zero;
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~LsPmgmtContext()
        {
            Dispose(false);
        }
    }
}
