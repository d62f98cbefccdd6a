namespace BrivoRia.DbVersion
{
    /// <summary>
    /// Brings a database up to the structure this version of the program works with.
    /// </summary>
    public interface IVersionController
    {
        void UpdateDbIfNeeded();
    }
}
