/*
 * Binds this line report form to BuyAppraisalCXLineAction. It fetches a label, an XWGrid, print
 * controls and three buttons by key. It then routes grid hover and double-click, plus the three
 * button clicks, to the action.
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
	/// 进货鉴定查询按单品表单类。
	/// </summary>
	public class BuyAppraisalCXLineForm : Form {
		internal Galbenia.Windows.Controls.Label lbldata ;
		internal Galbenia.Windows.Controls.XWGrid grid ;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint ;
		internal Galbenia.Windows.Controls.ReportAction tReport ;
		internal Galbenia.Windows.Controls.HSpacer printPannel ;
		internal Galbenia.Windows.Controls.Button btnFilter ;
		internal Galbenia.Windows.Controls.Button btnBillType ;
		internal Galbenia.Windows.Controls.Button btnMx ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.lbldata = this.GetControl<Galbenia.Windows.Controls.Label>("lbldata") ;
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			// The print button, tReport and printPannel are fetched but not subscribed here.
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint") ;
			this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport") ;
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel") ;
			this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter") ;
			this.btnBillType = this.GetControl<Galbenia.Windows.Controls.Button>("btnBillType") ;
			this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx") ;

			BuyAppraisalCXLineAction action = (BuyAppraisalCXLineAction)this.Action ;
			// Unlike BuyAppraisalCXDetailForm, this grid is an XWGrid and gets no AfterDataBind or
			// RowRendering handler.
			this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter) ;
			// Row double-click and btnMx share doShowDetail, so both run the same handler.
			this.grid.RowDoubleClick += new EventHandler(action.doShowDetail) ;
			// btnFilter and btnBillType each have a handler of their own, doFilter and doBillType.
			this.btnFilter.Click += new EventHandler(action.doFilter) ;
			this.btnBillType.Click += new EventHandler(action.doBillType) ;
			this.btnMx.Click += new EventHandler(action.doShowDetail) ;
		}
	}
}
