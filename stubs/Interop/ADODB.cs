// Stand-in for the ADODB COM interop types that the code names and the repo lacks (Mono has no COM).
// Only the members the code calls: a ConnectionClass whose Open keeps its connection string.
// The repo's own interface files (Query_Module/src/ADODB) are compiled into this assembly with it.
namespace ADODB
{
    // The repo's interface files carry [TypeIdentifier], which marks a type as an embedded copy of a
    // COM interop assembly; the compiler then hides it from every assembly that references this one.
    // Here they are the only definition, so within this namespace the attribute names this plain one.
    [System.AttributeUsage(System.AttributeTargets.Interface)]
    sealed class TypeIdentifierAttribute : System.Attribute
    {
    }

    public interface _ADO
    {
    }

    public interface Connection : _Connection
    {
    }

    public enum ConnectModeEnum
    {
        adModeUnknown = 0
    }

    public class ConnectionClass : Connection
    {
        string connectionString = "";

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            if (ConnectionString != "")
                connectionString = ConnectionString;
        }

        // Nothing is held open: the data itself is reached only through the Windows Jet provider.
        public void Close()
        {
        }
    }
}
