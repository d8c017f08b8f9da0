/*
 * Keeps the chk check box as a field and sends the click of the button named __button1 to
 * doConfirm on an ApInvoiceReportInputAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
	#region 应付发票报表录入表单
	
	/// <summary>
	/// 应付发票报表录入表单
	/// </summary>
	public partial class ApInvoiceReportInputForm : Galbenia.Windows.Controls.Form
	{
		internal CheckBox chk;

		protected override void InitializeAction()
		{
			chk = GetControl<CheckBox>("chk");
			Button confirmButton = GetControl<Button>("__button1");
			ApInvoiceReportInputAction action = (ApInvoiceReportInputAction)Action;
			confirmButton.Click += action.doConfirm;
		}
	}
	
	#endregion 
}
