/*
 * Holds the P/Invoke declarations used outside Windows, with the same ten entry points and
 * signatures as the Windows bindings. Every call returns an int status except attr_delete, free
 * and cleanup, which return nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace com.fenrotia.lspmgmtclean.Internal.NonWinNativeMethods64
{
    /// <summary>
    /// The native entry points of the library outside Windows, where the runtime loads
    /// libfenrotia_persistence.so. The 32-bit binding inherits them.
    /// </summary>
    class NonWinNativeMethods
    {
        /// <summary>
        /// The bare name lets the runtime probe platform variants, adding the lib prefix and the
        /// .so suffix on Linux.
        /// </summary>
        private const string LibraryName = "fenrotia_persistence";

        [DllImport(LibraryName)]
        public static extern int fenrotia_persistence_attr_new(ref IntPtr attr);

        /// <summary>
        /// Off Windows, DllImport's default marshalling sends key as UTF-8.
        /// </summary>
        [DllImport(LibraryName)]
        public static extern int fenrotia_persistence_attr_set(IntPtr attr, string key, IntPtr value);

        [DllImport(LibraryName)]
        public static extern void fenrotia_persistence_attr_delete(IntPtr attr);

        [DllImport(LibraryName)]
        public static extern int fenrotia_persistence_context_new(int device, IntPtr attr, ref IntPtr pmgmtContext);

        [DllImport(LibraryName)]
        public static extern int fenrotia_persistence_context_delete(IntPtr pmgmtContext);

        [DllImport(LibraryName)]
        public static extern int fenrotia_persistence_repair(IntPtr pmgmtContext, IntPtr scope);

        [DllImport(LibraryName)]
        public static extern int fenrotia_persistence_reset(IntPtr pmgmtContext, IntPtr scope);

        /// <summary>
        /// query is a native pointer like scope, not a managed string.
        /// </summary>
        [DllImport(LibraryName)]
        public static extern int fenrotia_persistence_get_info(IntPtr pmgmtContext, IntPtr scope, IntPtr query, ref IntPtr info);

        [DllImport(LibraryName)]
        public static extern void fenrotia_persistence_free(IntPtr buffer);

        [DllImport(LibraryName)]
        public static extern void fenrotia_persistence_cleanup();
    }
}
