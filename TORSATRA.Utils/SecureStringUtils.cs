/*
 * Converts between plain strings and SecureString. One direction copies characters into a sealed
 * SecureString; the other copies it to unmanaged memory, reads it back as a string and zeroes that
 * buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace TORSATRA.Utils
{
    public static class SecureStringUtils
    {
        public static SecureString ConvertToSecureString(string value)
        {
            var secure = new SecureString();
            // A null input yields an empty SecureString rather than an exception.
            foreach (char c in value ?? string.Empty)
                secure.AppendChar(c);
            // After this, any AppendChar or other change on the returned instance throws.
            secure.MakeReadOnly();
            return secure;
        }

        public static string ConvertToUnsecureString(SecureString value)
        {
            if (value == null)
                return null;
            IntPtr pointer = IntPtr.Zero;
            try
            {
                pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }
}
