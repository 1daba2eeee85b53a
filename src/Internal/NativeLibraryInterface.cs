/*
 * Declares the native persistence calls the library makes, so LsPmgmtAPI.getInstance can return
 * whichever of its four implementations matches the platform and pointer size. Each int return is
 * a status code compared with fenrotia_persistence_status_codes, and each ref IntPtr parameter
 * receives a handle the native side creates.
 */
using System;

namespace com.fenrotia.lspmgmtclean.Internal
{
    interface NativeLibraryInterface
    {

        /********* LsPmgmtAttribute ***********/

        int native_fenrotia_persistence_attr_new(ref IntPtr attr);

        /// <summary>
        /// value is a NUL-terminated UTF-8 buffer owned by the caller, which frees it after the
        /// call returns.
        /// </summary>
        int native_fenrotia_persistence_attr_set(IntPtr attr, string key, IntPtr value);

        void native_fenrotia_persistence_attr_delete(IntPtr attr);

        /********* LsPmgmtContext ***********/

        int native_fenrotia_persistence_context_new(int device, IntPtr attr, ref IntPtr pmgmtContext);

        int native_fenrotia_persistence_context_delete(IntPtr pmgmtContext);

        int native_fenrotia_persistence_repair(IntPtr pmgmtContext, IntPtr scope);

        int native_fenrotia_persistence_reset(IntPtr pmgmtContext, IntPtr scope);

        /// <summary>
        /// On success, info holds a buffer the caller must release with
        /// native_fenrotia_persistence_free.
        /// </summary>
        int native_fenrotia_persistence_get_info(IntPtr pmgmtContext, IntPtr scope, IntPtr query, ref IntPtr info);

        /********* LsPmgmtAPI ***********/
        void native_fenrotia_persistence_free(IntPtr buffer);

        void native_fenrotia_persistence_cleanup();
    }

}
