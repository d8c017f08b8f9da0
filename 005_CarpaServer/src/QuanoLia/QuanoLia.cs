/*
 * Declares the native interop surface: byte-packed structs that marshal certificate, error,
 * product and registration records as fixed-width inline strings and ints, and COM interfaces for
 * actions, callbacks and sharing interfaces across apartments. An IActionCallback object or a
 * PCallbackExecute delegate can be handed to the COM side through IAction or ICallbackSetting.
 * Field order and sizes must match the native layout exactly, because sequential layout with
 * Pack=1 copies fields byte for byte with no padding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuanoLia
{
	/// <summary>
	/// With the default Ansi charset, each ByValTStr field is an inline 128-byte buffer holding at
	/// most 127 characters plus a terminator, so the struct spans 4 + 6 × 128 = 772 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct	CertInfo
    {
        public int Size; 
        [MarshalAs   (UnmanagedType.ByValTStr,SizeConst=128)]
        public string Region;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string CompanyName;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string CertCode;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string SafeCode;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string Tel;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string DogNum;
    }

	/// <summary>
	/// A four-byte code followed by a 255-byte inline message buffer, 259 bytes in all; longer
	/// messages are truncated when marshaled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct ErrorInfo
    {
        public int ErrorCode;
        [MarshalAs   (UnmanagedType.ByValTStr,SizeConst=255)]
        public string ErrorMsg;
    }

	/// <summary>
	/// Three inline string buffers of 20, 20 and 30 bytes come before two ints, giving 78 bytes;
	/// reordering or resizing any field shifts every later offset.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct  ProductInfo
    {
        [MarshalAs (UnmanagedType.ByValTStr,SizeConst=20)]
        public string ProductSeries;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string ProductNO;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst =30)]
        public string DogNO;
        public int UserNumber;
        public int AccountNumber;
    }
    /// <summary>
    /// Nine 255-byte inline string buffers, the dates among them, followed by three ints: 9 × 255 +
    /// 12 = 2307 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct RegisterData
    {
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst = 255)]
        public string        CorpName;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst = 255)]
        public string          CorpTel;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst = 255)]
        public string        Mobil;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst = 255)]
        public string        EMail;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst = 255)]
        public string          Area;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst = 255)]
        public string       UserCardNo;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst = 255)]
        public string          FirstUseDate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string        RegDate;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst = 255)]
        public string        DVersion;
        public int    RegFlag;
        public int     UseFlag;
        public int     IsSubmit;
    }

	/// <summary>
	/// IUnknown-only, so calls go through the vtable and not IDispatch; the action and param arrive
	/// as interface pointers and the name as a BSTR.
	/// </summary>
	[ComImport, Guid("8B6E47A1-9B06-4D70-879B-99380FF18FFE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IActionCallback
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Execute([In, MarshalAs(UnmanagedType.Interface)] IAction action, [In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Interface)] IParam param);
	}

	/// <summary>
	/// Dual, dispatchable and non-extensible; the declaration order fixes the vtable slots, every
	/// string crosses as a BSTR, and several methods return an IAction.
	/// </summary>
	[ComImport, Guid("E7BBCC37-1672-4C85-999C-7D573090785E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
	public interface IAction
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAction PS([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		string GS([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAction PL([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name, [In] int value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		int GL([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAction PP([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Interface)] IParam value);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParam GP([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IParam CP([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		bool ES([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void PC([In, MarshalAs(UnmanagedType.Interface)] IActionCallback actionCallback);
	}

	/// <summary>
	/// The delegate is marshaled as a raw function pointer, so the managed delegate must stay
	/// referenced as long as the COM side may call it, or the garbage collector can reclaim it.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("E7BBCCFF-1232-4C85-999C-7D573090785E")]
	public interface ICallbackSetting
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		IAction PF([In] int type, [In, MarshalAs(UnmanagedType.FunctionPtr)] PCallbackExecute callbackExecute);
	}

	/// <summary>
	/// Registering an interface yields an integer cookie; another apartment passes that cookie and
	/// the interface ID to get a pointer it can use, and revoking the cookie releases the table's
	/// reference.
	/// </summary>
	[Guid("00000146-0000-0000-C000-000000000046"), ComImport,InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IGlobalInterfaceTable
	{
		int RegisterInterfaceInGlobal([MarshalAs(UnmanagedType.IUnknown)] object pUnk, [In] ref Guid riid);

		void RevokeInterfaceFromGlobal(
			int dwCookie);

		[return: MarshalAs(UnmanagedType.IUnknown)]
		object GetInterfaceFromGlobal(
			int dwCookie,
			[In] ref Guid riid);
	}

	/// <summary>
	/// Besides the int return value, the result is written out as a two-byte VARIANT_BOOL, where
	/// true is -1 and false is 0; the name arrives as a BSTR.
	/// </summary>
	public delegate int PCallbackExecute([In] int action, [In] int type, [In, MarshalAs(UnmanagedType.BStr)] string name, [In] int param, [Out, MarshalAs(UnmanagedType.VariantBool)] out bool ret);
}
