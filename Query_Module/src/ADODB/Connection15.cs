/*
 * Declares the ADO Connection15 COM interface, matched to the library's interface by its GUID, so
 * a connection's ConnectionString can be read and set. DispId 0 and DefaultMember make
 * ConnectionString the default value property, passed as a BSTR.
 */
namespace ADODB
{
    using System;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, DefaultMember("ConnectionString"), Guid("00000515-0000-0010-8000-00AA006D2EA4"), TypeIdentifier]
    public interface Connection15 : _ADO
    {
        [DispId(0)]
        string ConnectionString
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
