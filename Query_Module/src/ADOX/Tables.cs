/*
 * Declares the ADOX Tables collection interface, whose default indexer returns a Table. The key is
 * passed as a VARIANT, so it can be either a table name or a numeric position.
 */
namespace ADOX
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, Guid("00000611-0000-0010-8000-00AA006D2EA4")]
    public interface Tables : _Collection
    {
        [DispId(0)]
        Table this[[In, MarshalAs(UnmanagedType.Struct)] object Item]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
