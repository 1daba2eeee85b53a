/*
 * Converts between .NET strings and NUL-terminated UTF-8 buffers in unmanaged memory for the
 * native calls. Buffers from stringToByteBuffer come from AllocHGlobal and must be released with
 * Marshal.FreeHGlobal.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace com.fenrotia.utility
{
    public class CustomUTF8Marshal
    {
        public static IntPtr stringToByteBuffer(string managedString)
        {
            if (managedString == null) { return IntPtr.Zero; }

            byte[] utf8Buffer = Encoding.UTF8.GetBytes(managedString);
            // One extra byte holds the terminating zero: "héllo" encodes to 6 bytes, so 7 are
            // allocated.
            IntPtr nativeBuffer = Marshal.AllocHGlobal(utf8Buffer.Length + 1);
            Marshal.Copy(utf8Buffer, 0, nativeBuffer, utf8Buffer.Length);
            Marshal.WriteByte(nativeBuffer, utf8Buffer.Length, 0);

            return nativeBuffer;
        }


        public static string byteBufferToString(IntPtr nativeUtf8)
        {
            if (nativeUtf8.Equals(IntPtr.Zero))
            {
                return null;
            }

            int len = 0;
            // Counts bytes up to the first zero, so a zero inside the data ends the string there.
            while (Marshal.ReadByte(nativeUtf8, len) != 0)
            {
                len++;
            }

            if (len == 0)
            {
                return string.Empty;
            }

            byte[] buffer = new byte[len];
            Marshal.Copy(nativeUtf8, buffer, 0, buffer.Length);
            return Encoding.UTF8.GetString(buffer);
        }
    }

}
