/*
 * Imports two native COM interfaces so managed code can call a component and receive calls back
 * from it. The runtime builds every call from the attributes, so no member has a managed body.
 * IAction is dual: it can be reached through its vtable or by DispId 1 to 9. Its DispId 9 member
 * takes an IActionCallback, whose Execute in turn receives an IAction. Strings cross as BSTRs and
 * object references as interface pointers, and since no member sets PreserveSig, a failing HRESULT
 * surfaces as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CarpaServer.dog
{
    /// <summary>
    /// The GUID must equal the native interface's IID, and because the interface is dual, its
    /// members must stay in the native vtable order, so reordering or inserting one misroutes
    /// calls.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("E7BBCC37-1672-4C85-999C-7D573090785E")]
    public interface IAction
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAction PS([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string name, [In] [MarshalAs(UnmanagedType.BStr)] string value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GS([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAction PL([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string name, [In] int value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        int GL([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAction PP([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string name, [In] [MarshalAs(UnmanagedType.Interface)] IParam value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParam GP([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParam CP([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        bool ES([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void PC([In] [MarshalAs(UnmanagedType.Interface)] IActionCallback actionCallback);
    }

    /// <summary>
    /// This interface is IUnknown-based, so it has no dispatch path and Execute is reached only by
    /// its vtable slot.
    /// </summary>
    [ComImport]
    [Guid("8B6E47A1-9B06-4D70-879B-99380FF18FFE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActionCallback
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Execute([In] [MarshalAs(UnmanagedType.Interface)] IAction action, [In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string name, [In] [MarshalAs(UnmanagedType.Interface)] IParam param);
    }
}
