/*
 * Connects this detail report form to BuyAppraisalCXDetailAction. Controls are fetched by key into
 * fields, with the grid typed as CarpaClient.Controls.RFGrid rather than XWGrid. The grid's bind,
 * rendering, double-click and hover events, plus two button clicks, are then routed to the action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Controls;
using CarpaClient.Utils;
using Carpa;
using Carpa.Silverlight.Framework;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy {
	/// <summary>
	/// 进货鉴定查询按明细表单类。
	/// </summary>
	public class BuyAppraisalCXDetailForm : Form {
		internal Galbenia.Windows.Controls.Label lbldata ;
		internal CarpaClient.Controls.RFGrid grid ;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint ;
		internal Galbenia.Windows.Controls.ReportAction tReport ;
		internal Galbenia.Windows.Controls.HSpacer printPannel ;
		internal Galbenia.Windows.Controls.Button btnShowBill ;
		internal Galbenia.Windows.Controls.Button btnBillType ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.lbldata = this.GetControl<Galbenia.Windows.Controls.Label>("lbldata") ;
			this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid") ;
			// btnPrint, tReport and printPannel are assigned but get no handler here.
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint") ;
			this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport") ;
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel") ;
			this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill") ;
			this.btnBillType = this.GetControl<Galbenia.Windows.Controls.Button>("btnBillType") ;

			BuyAppraisalCXDetailAction action = (BuyAppraisalCXDetailAction)this.Action ;
			// AfterDataBind and RowRendering give the action hooks after binding and during row
			// rendering. RowRendering carries DataGridRowRenderingEventArgs.
			this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind) ;
			this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering) ;
			// Row double-click and btnShowBill both call doShowBill.
			this.grid.RowDoubleClick += new EventHandler(action.doShowBill) ;
			this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter) ;
			this.btnShowBill.Click += new EventHandler(action.doShowBill) ;
			// btnBillType goes to doBillType, as it does in BuyAppraisalCXLineForm.
			this.btnBillType.Click += new EventHandler(action.doBillType) ;
		}
	}
}
