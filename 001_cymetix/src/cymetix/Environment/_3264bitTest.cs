/*
 * Reports a 64-bit process by checking whether native pointers are eight bytes.
 */
using System;

namespace cymetix.Environment
{
    public class _3264bitTest
    {
        public static bool Is64Bit()
        {
            bool result;
            result = IntPtr.Size == 8;
            return result;
        }
    }
}
