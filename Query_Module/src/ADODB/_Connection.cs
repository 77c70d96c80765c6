/*
 * Declares the ADO _Connection COM interface, which extends Connection15 with Open and Close.
 * ConnectionString is declared again here with the same dispatch id 0, so it stays the default
 * property.
 */
namespace ADODB
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, DefaultMember("ConnectionString"), Guid("00000550-0000-0010-8000-00AA006D2EA4"), TypeIdentifier]
    public interface _Connection : Connection15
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
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5), DebuggerHidden]
        void Close();
        /// <summary>
        /// All four arguments are optional. Omitted strings go to ADO as empty BSTRs and Options
        /// goes as -1, so calling Open() with no arguments relies on a ConnectionString property
        /// that was set beforehand.
        /// </summary>
        [DebuggerHidden, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void Open([In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string ConnectionString, [Optional, In, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string UserID, [DefaultParameterValue(""), In, Optional, MarshalAs(UnmanagedType.BStr)] string Password, [DefaultParameterValue(-1), Optional, In] int Options);
    }
}
