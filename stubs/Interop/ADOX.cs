// Stand-in for the ADOX COM interop types that the code names and the repo lacks (Mono has no COM).
// Catalog is a plain class so that `new ADOX.Catalog()` in the static initialisers works under Mono;
// CatalogClass is a Catalog. The table metadata (DateModified, DateCreated) lives in the Jet
// database, which only the Windows ADOX provider reads: Tables says so instead of inventing dates.
// The repo's own interface file (Query_Module/src/ADOX/Tables.cs) is compiled into this assembly.
namespace ADOX
{
    // The repo's interface files carry [TypeIdentifier], which marks a type as an embedded copy of a
    // COM interop assembly; the compiler then hides it from every assembly that references this one.
    // Here they are the only definition, so within this namespace the attribute names this plain one.
    [System.AttributeUsage(System.AttributeTargets.Interface)]
    sealed class TypeIdentifierAttribute : System.Attribute
    {
    }

    public interface _Collection
    {
    }

    public interface Table
    {
        object DateModified { get; }
        object DateCreated { get; }
    }

    public class Catalog
    {
        public object ActiveConnection { get; set; }

        public Tables Tables
        {
            get { throw new System.PlatformNotSupportedException("ADOX table metadata needs the Windows Jet provider."); }
        }
    }

    public class CatalogClass : Catalog
    {
    }
}
