namespace	cymetix.EncryptDecrypt
{
    /// <summary>
    /// Delegate to upadate progress bar
    /// </summary>
    public delegate void CryptoProgressCallBack(int min, int max, int value);
}
