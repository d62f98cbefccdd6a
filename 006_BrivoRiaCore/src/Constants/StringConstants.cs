/*
 * A verbatim string, so the backslashes in this registry subkey path stay literal.
 */
namespace BrivoRia.Core.Constants
{
    public static class StringConstants
    {
        public const string LayoutRegistryKey = @"Software\Sample Vendor\Product Match";
    }
}
