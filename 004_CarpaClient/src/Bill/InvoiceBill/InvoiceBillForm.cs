/*
 * Wires an invoice bill form: InitializeAction fetches the header editors, the detail grid, the
 * processing-fee controls and the bottom buttons by designer name into internal fields, then
 * subscribes InvoiceBillAction handlers. Loading and Closing bracket the form's lifetime, changes
 * to InvoiceMode go to DoPropertyChanged, and the grid reports both data binding and row
 * double-clicks. Three buttons trigger fee allotment, voucher selection and deletion. Fields
 * fetched without a subscription here, such as Btype or XWPrint, are only stored by this method.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.InvoiceBill
{
	public class InvoiceBillForm : Form
	{
		internal Label lblTitle;
		internal Label DisArApAndGoods;
		internal GraspDateEdit VchDate;
		internal GraspTextEdit BillNumber;
		internal HPanel TopPane1;
		internal GraspXWSelectorEdit Btype;
		internal GraspXWSelectorEdit Etype;
		internal GraspXWSelectorEdit Dtype;
		internal GraspDateEdit PayDate;
		internal GraspTextEdit InvoiceNumber;
		internal GraspDropDownEdit InvoiceType;
		internal AlsaLixageButton BtypeDetail;
		internal AlsaLixageButton EmployDetail;
		internal HPanel TopPane2;
		internal GraspTextEdit Summary;
		internal GraspXWSelectorEdit Mtype;
		internal GraspDropDownEdit InvoiceMode;
		internal VBlock GridPanel;
		internal GraspGrid Grid;
		internal HBlock ShippingPanel;
		internal HPanel ProcessingFeePanel;
		internal GraspNumberEdit ProcessingFeeTotal;
		internal GraspButton ProcessingFeeAutoAllot;
		internal HLine Line;
		internal HBlock BottomPanel;
		internal HPanel AuditPanel;
		internal GraspButton SelectDD;
		internal GraspButton DeleteBtn;
		internal GraspButton BillHelp;
		internal GraspXWPrintButton XWPrint;
		internal ReportAction PrintReport;
		internal GraspCancelButton Quit;

		protected override void InitializeAction()
		{
			// Every lookup comes before the subscriptions at the end, since each += dereferences
			// its control field and would fail on null.
			lblTitle = GetControl<Label>("lblTitle");
			DisArApAndGoods = GetControl<Label>("DisArApAndGoods");
			VchDate = GetControl<GraspDateEdit>("VchDate");
			BillNumber = GetControl<GraspTextEdit>("BillNumber");
			TopPane1 = GetControl<HPanel>("TopPane1");
			Btype = GetControl<GraspXWSelectorEdit>("Btype");
			Etype = GetControl<GraspXWSelectorEdit>("Etype");
			Dtype = GetControl<GraspXWSelectorEdit>("Dtype");
			PayDate = GetControl<GraspDateEdit>("PayDate");
			InvoiceNumber = GetControl<GraspTextEdit>("InvoiceNumber");
			InvoiceType = GetControl<GraspDropDownEdit>("InvoiceType");
			BtypeDetail = GetControl<AlsaLixageButton>("BtypeDetail");
			EmployDetail = GetControl<AlsaLixageButton>("EmployDetail");
			TopPane2 = GetControl<HPanel>("TopPane2");
			Summary = GetControl<GraspTextEdit>("Summary");
			Mtype = GetControl<GraspXWSelectorEdit>("Mtype");
			InvoiceMode = GetControl<GraspDropDownEdit>("InvoiceMode");
			GridPanel = GetControl<VBlock>("GridPanel");
			Grid = GetControl<GraspGrid>("Grid");
			ShippingPanel = GetControl<HBlock>("ShippingPanel");
			ProcessingFeePanel = GetControl<HPanel>("ProcessingFeePanel");
			ProcessingFeeTotal = GetControl<GraspNumberEdit>("ProcessingFeeTotal");
			ProcessingFeeAutoAllot = GetControl<GraspButton>("ProcessingFeeAutoAllot");
			Line = GetControl<HLine>("Line");
			BottomPanel = GetControl<HBlock>("BottomPanel");
			AuditPanel = GetControl<HPanel>("AuditPanel");
			SelectDD = GetControl<GraspButton>("SelectDD");
			DeleteBtn = GetControl<GraspButton>("DeleteBtn");
			BillHelp = GetControl<GraspButton>("BillHelp");
			XWPrint = GetControl<GraspXWPrintButton>("XWPrint");
			// PrintReport is fetched with the same GetControl<T> call as the visible controls but
			// is typed as ReportAction.
			PrintReport = GetControl<ReportAction>("PrintReport");
			Quit = GetControl<GraspCancelButton>("Quit");
			// The cast fails with InvalidCastException if Action is not an InvoiceBillAction.
			var action = (InvoiceBillAction)Action;
			// Loading and Closing are events of the form itself, so they are subscribed without a
			// control prefix.
			Loading += action.DoFormLoading;
			Closing += action.DoFormCloseing;
			InvoiceMode.Change += action.DoPropertyChanged;
			// Grid gets two handlers here: one for the point before its data is bound and one for
			// double-clicked rows.
			Grid.BeforeDataBind += action.DoBeforeDataBind;
			Grid.RowDoubleClick += action.DoRowDoubleClick;
			ProcessingFeeAutoAllot.Click += action.DoFeeAutoAllot;
			SelectDD.Click += action.DoSelectVch;
			DeleteBtn.Click += action.DoDelete;
		}
	}
}
