using System.Runtime.InteropServices;

namespace QuanoLia
{
	/// <summary>
	/// A named parameter set of the licence library's actions (IAction.CP/GP/PP, IActionCallback):
	/// PS/PL put a string or int value and return the set, so calls chain; GS/GL read one back.
	/// </summary>
	public interface IParam
	{
		IParam PS([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string value);
		string GS([In, MarshalAs(UnmanagedType.BStr)] string name);
		IParam PL([In, MarshalAs(UnmanagedType.BStr)] string name, [In] int value);
		int GL([In, MarshalAs(UnmanagedType.BStr)] string name);
	}
}
