/*
 * Holds the shared constant key RowIndex, whose value is __rowIndex.
 */
namespace Galbenia.Web.Script {
	public static class SysConsts {
		public const string RowIndex = "__rowIndex";
	}
}
