// Stand-in for the ADODB interop (Microsoft ActiveX Data Objects): only the connection object that
// the OLE DB Data Link dialog hands back, which carries a connection string.
namespace ADODB
{
    public interface Connection
    {
        string ConnectionString { get; set; }
    }

    public class ConnectionClass : Connection
    {
        public string ConnectionString { get; set; }
    }
}
