/*
 * Binds the rule-list form to SetCommissionRuleAction. InitializeAction fetches the labels, grid,
 * print controls and bill buttons into fields, plus two keyed buttons as locals, in layout order.
 * After the cast it subscribes the grid's double-click and row mouse-enter, and a Click on every
 * Button-typed control. btnPrint and printPannel are assigned but receive no handler here.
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

namespace CarpaClient.AdvancedCommission {
	/// <summary>
	/// 高级提成规则设置表单类。
	/// </summary>
	public class SetCommissionRuleForm : Form {
		internal Galbenia.Windows.Controls.Label startdate ;
		internal Galbenia.Windows.Controls.Label enddate ;
		internal Galbenia.Windows.Controls.XWGrid grid ;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint ;
		internal Galbenia.Windows.Controls.HSpacer printPannel ;
		internal Galbenia.Windows.Controls.Button addbill ;
		internal Galbenia.Windows.Controls.Button Copyaddbill ;
		internal Galbenia.Windows.Controls.Button editbill ;
		internal Galbenia.Windows.Controls.Button delbill ;
		internal Galbenia.Windows.Controls.Button ReceiptAudi ;
		internal Galbenia.Windows.Controls.Button NoReceiptAudit ;
		internal Galbenia.Windows.Controls.Button btnDisable ;
		internal Galbenia.Windows.Controls.Button btnEnable ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate") ;
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate") ;
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint") ;
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel") ;
			// __button1 and __button2 are fetched between the named buttons and kept only as
			// locals. They get doInput and doShowBill.
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			this.addbill = this.GetControl<Galbenia.Windows.Controls.Button>("addbill") ;
			this.Copyaddbill = this.GetControl<Galbenia.Windows.Controls.Button>("Copyaddbill") ;
			Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2") ;
			this.editbill = this.GetControl<Galbenia.Windows.Controls.Button>("editbill") ;
			this.delbill = this.GetControl<Galbenia.Windows.Controls.Button>("delbill") ;
			this.ReceiptAudi = this.GetControl<Galbenia.Windows.Controls.Button>("ReceiptAudi") ;
			this.NoReceiptAudit = this.GetControl<Galbenia.Windows.Controls.Button>("NoReceiptAudit") ;
			this.btnDisable = this.GetControl<Galbenia.Windows.Controls.Button>("btnDisable") ;
			this.btnEnable = this.GetControl<Galbenia.Windows.Controls.Button>("btnEnable") ;

			SetCommissionRuleAction action = (SetCommissionRuleAction)this.Action ;
			// Row double-click and __button2 share doShowBill, so opening from the grid or from
			// the button takes one code path.
			this.grid.RowDoubleClick += new EventHandler(action.doShowBill) ;
			// RowMouseEnter passes DataGridRowMouseEnterEventArgs, unlike the plain EventHandler
			// clicks.
			this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doMouseEnter) ;
			_button.Click += new EventHandler(action.doInput) ;
			this.addbill.Click += new EventHandler(action.doAddBill) ;
			this.Copyaddbill.Click += new EventHandler(action.doCopyAddBill) ;
			_button1.Click += new EventHandler(action.doShowBill) ;
			this.editbill.Click += new EventHandler(action.doEditBill) ;
			this.delbill.Click += new EventHandler(action.doDelBill) ;
			// ReceiptAudi and NoReceiptAudit feed two separate handlers, doReceiptAudit and
			// doNoReceiptAudit.
			this.ReceiptAudi.Click += new EventHandler(action.doReceiptAudit) ;
			this.NoReceiptAudit.Click += new EventHandler(action.doNoReceiptAudit) ;
			// btnDisable and btnEnable map one-to-one onto doDisable and doEnable. Each += adds a
			// handler, so running this method twice on one form would call each handler twice per
			// event.
			this.btnDisable.Click += new EventHandler(action.doDisable) ;
			this.btnEnable.Click += new EventHandler(action.doEnable) ;
		}
	}
}
