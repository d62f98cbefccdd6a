/*
 * Callback that reports a progress value within a range from min to max.
 */
namespace cymetix.EncryptDecrypt
{
    public delegate void CryptoProgressCallBack(int min, int max, int value);
}
