/*
 * Shared bill enums: VchOpenType numbers New 0, Edit 1 and Show 2, then skips 3 for Accept 4 and
 * PassAll 5.
 */
#region Using directives


using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

#endregion

namespace CarpaServer.vch
{
	public static class VchServiceUtils_OperateBill
	{
		#region 公共的常量定义

		// 要打开单据的类型，0--新建，1--编辑，2--初始值
		public enum VchOpenType
		{
			New,
			Edit,
			Show,
			Accept = 4,
			PassAll = 5
		}
		// 单元行打印类型
		public enum VchUseColumn
		{
			DefaultColumn,
			PackColumn,
			DBUnitColumn
		}
		#endregion
	}
}
