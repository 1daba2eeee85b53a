/*
 * Chooses the platform binding for every native persistence call. getInstance checks IsNonWindows
 * and IntPtr.Size and returns a new wrapper of the matching kind each time, with no cached
 * instance. LsPmgmtAttribute and LsPmgmtContext call it before each native operation.
 */
using System;
using com.fenrotia.utility;
using com.fenrotia.lspmgmtclean.Internal;

namespace com.fenrotia.lspmgmtclean
{
    public class LsPmgmtAPI
    {
        public static bool IsNonWindows
        {
            get
            {
                // This value has no named PlatformID member and is counted as non-Windows along
                // with Unix and MacOSX; any other value, such as Win32NT, takes the Windows
                // branch.
                PlatformID unknownSystemPlatformId = (PlatformID)128;
                var p = Environment.OSVersion.Platform;
                return p == PlatformID.Unix || p == PlatformID.MacOSX || p == unknownSystemPlatformId;
            }
        }
        internal static NativeLibraryInterface getInstance()
        {
            if (IsNonWindows)
            {
                NativeLibraryInterface nativeLibInterface;
                // IntPtr.Size is 8 in a 64-bit process; any other size falls through to the 32
                // wrapper.
                if (IntPtr.Size == 8)
                {
                    nativeLibInterface = new Internal.NonWinNativeMethods64.NativeLibraryInterface64();
                }
                else
                {
                    nativeLibInterface = new Internal.NonWinNativeMethods32.NativeLibraryInterface32();
                }
                return nativeLibInterface;
            }
            else
            {
                NativeLibraryInterface nativeLibInterface;
                if (IntPtr.Size == 8)
                {
                    nativeLibInterface = new Internal.NativeMethods64.NativeLibraryInterface64();
                }
                else
                {
                    nativeLibInterface = new Internal.NativeMethods32.NativeLibraryInterface32();
                }
                return nativeLibInterface;
            }
        }

        public static void cleanup()
        {
            LsPmgmtAPI.getInstance().native_fenrotia_persistence_cleanup();
        }
    }
}
