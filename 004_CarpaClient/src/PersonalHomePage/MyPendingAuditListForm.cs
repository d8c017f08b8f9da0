/*
 * Binds the one grid of pending audit bills and routes a row double-click to doAuditingBillPlate
 * on the form's action.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.PersonalHomePage
{
	/// <summary>
	/// 待审核单据
	/// </summary>
	public class MyPendingAuditListForm : Form
	{
		internal XWGrid myAuditingGrid;

		protected override void InitializeAction()
		{
			this.myAuditingGrid = this.GetControl<XWGrid>("myAuditingGrid");
			//添加事件
			var action = (MyPendingAuditListAction)this.Action;
			this.myAuditingGrid.RowDoubleClick += action.doAuditingBillPlate;
		}
	}
}
