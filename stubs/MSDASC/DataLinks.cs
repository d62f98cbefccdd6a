// Stand-in for the MSDASC interop (OLE DB Service Component): the DataLinks interface of the Data
// Link dialog. The COM class behind it does not exist here, so creating it from its CLSID fails and
// callers report that as a failed connection.
namespace MSDASC
{
    public interface DataLinks
    {
        int hWnd { get; set; }
        object PromptNew();
        bool PromptEdit(ref object ppADOConnection);
    }
}
