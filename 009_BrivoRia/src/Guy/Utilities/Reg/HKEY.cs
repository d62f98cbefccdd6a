/*
 * Selects one of two registry roots: local machine or current user.
 */
namespace Guy.Utilities.Reg
{
    internal enum HKEY
    {
        LocalMachine,
        CurrentUser
    }
}
