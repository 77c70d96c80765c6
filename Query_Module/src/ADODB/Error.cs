/*
 * Declares the read-only ADO Error COM interface, which exposes only Description, the error's
 * text, as its default member at dispatch id 0, returned as a BSTR.
 */
namespace ADODB
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00000500-0000-0010-8000-00AA006D2EA4"), TypeIdentifier, DefaultMember("Description")]
    public interface Error
    {
        [DispId(0)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
