/*
 * Binds a label, a grid, a print button and a ReportAction to internal fields and hands the form's
 * Loading event to Js_StartProductDistBase1Action.doLoading. No other control gets a handler here.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Commission
{
	public class Js_StartProductDistBase1Form : Form
	{
		internal Label commossionLable;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction btnReportName;
		protected override void InitializeAction()
		{
			this.commossionLable = (base.GetControl<Label>("commossionLable"));
			this.grid = (base.GetControl<XWGrid>("grid"));
			this.btnPrint = (base.GetControl<XWPrintButton>("btnPrint"));
			this.btnReportName = (base.GetControl<ReportAction>("btnReportName"));
			Js_StartProductDistBase1Action action = (Js_StartProductDistBase1Action)base.Action;
			this.Loading += new System.EventHandler(action.doLoading);
		}
	}
}
