// Stand-in for the MSDASC interop (OLE DB Service Component): the DataLinks and IDataSourceLocator
// interfaces of the Data Link dialog. The COM class behind them does not exist here, so creating it
// (from its CLSID, or with `new DataLinks()`) fails as an unregistered class, and callers report that
// as a failed connection.
using System.Runtime.InteropServices;

namespace MSDASC
{
    [ComImport, Guid("2206CCB2-19C1-11D1-89E0-00C04FD7A829"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDataSourceLocator
    {
        int hWnd { get; set; }
        object PromptNew();
        bool PromptEdit(ref object ppADOConnection);
    }

    [ComImport, Guid("2206CCB2-19C1-11D1-89E0-00C04FD7A829"), CoClass(typeof(DataLinksClass))]
    public interface DataLinks : IDataSourceLocator
    {
        new int hWnd { get; set; }
        new object PromptNew();
        new bool PromptEdit(ref object ppADOConnection);
    }

    /// <summary>
    /// The Data Link component; it is not registered here, so constructing it throws.
    /// </summary>
    public class DataLinksClass : DataLinks
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        public DataLinksClass()
        {
            throw new COMException("The OLE DB Data Link component (MSDASC.DataLinks) is not registered on this system.", REGDB_E_CLASSNOTREG);
        }

        public int hWnd { get; set; }

        public object PromptNew()
        {
            return null;
        }

        public bool PromptEdit(ref object ppADOConnection)
        {
            return false;
        }
    }
}
