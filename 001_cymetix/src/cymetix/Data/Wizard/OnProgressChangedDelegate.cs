namespace cymetix.Data.Wizard
{
    /// <summary>
    /// Reports how far a wizard step has got, in percent.
    /// </summary>
    public delegate void OnProgressChangedDelegate(int percent);
}
