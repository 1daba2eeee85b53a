/*
 * Selected by LsPmgmtAPI.getInstance on non-Windows platforms when IntPtr.Size is 8. Each member
 * hands its arguments straight to the same-named static NonWinNativeMethods call and returns the
 * result without inspecting it. The LsPmgmt classes above turn any status other than
 * FENROTIA_PERSISTENCE_SUCCESS into an LsPmgmtException. The class has no fields, so creating a
 * new instance per call, as getInstance does, costs only the allocation.
 */
using System;

namespace com.fenrotia.lspmgmtclean.Internal.NonWinNativeMethods64
{
    class NativeLibraryInterface64 : NativeLibraryInterface
    {
        public int native_fenrotia_persistence_attr_new(ref IntPtr attr)
        {
            return NonWinNativeMethods.fenrotia_persistence_attr_new(ref attr);
        }

        public int native_fenrotia_persistence_attr_set(IntPtr attr, string key, IntPtr value)
        {
            return NonWinNativeMethods.fenrotia_persistence_attr_set(attr, key, value);
        }

        public void native_fenrotia_persistence_attr_delete(IntPtr attr)
        {
            NonWinNativeMethods.fenrotia_persistence_attr_delete(attr);
        }

        /// <summary>
        /// pmgmtContext travels by ref, so the handle the native call writes ends up in the
        /// caller's field, where Dispose later checks it against IntPtr.Zero.
        /// </summary>
        public int native_fenrotia_persistence_context_new(int device, IntPtr attr, ref IntPtr pmgmtContext)
        {
            return NonWinNativeMethods.fenrotia_persistence_context_new(device, attr, ref pmgmtContext);
        }
        public int native_fenrotia_persistence_context_delete(IntPtr pmgmtContext)
        {
            return NonWinNativeMethods.fenrotia_persistence_context_delete(pmgmtContext);
        }

        public int native_fenrotia_persistence_repair(IntPtr pmgmtContext, IntPtr scope)
        {
            return NonWinNativeMethods.fenrotia_persistence_repair(pmgmtContext, scope);
        }

        public int native_fenrotia_persistence_reset(IntPtr pmgmtContext, IntPtr scope)
        {
            return NonWinNativeMethods.fenrotia_persistence_reset(pmgmtContext, scope);
        }

        public int native_fenrotia_persistence_get_info(IntPtr pmgmtContext, IntPtr scope, IntPtr query, ref IntPtr info)
        {
            return NonWinNativeMethods.fenrotia_persistence_get_info(pmgmtContext, scope, query, ref info);
        }

        public void native_fenrotia_persistence_free(IntPtr buffer)
        {
            NonWinNativeMethods.fenrotia_persistence_free(buffer);
        }

        public void native_fenrotia_persistence_cleanup()
        {
            NonWinNativeMethods.fenrotia_persistence_cleanup();
        }

    }
}
