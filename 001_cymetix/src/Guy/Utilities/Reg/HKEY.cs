/*
 * An internal two-member enumeration in which LocalMachine is zero and CurrentUser is one.
 */
namespace Guy.Utilities.Reg
{
    internal enum HKEY 
    {
        LocalMachine,
        CurrentUser
    }
}
