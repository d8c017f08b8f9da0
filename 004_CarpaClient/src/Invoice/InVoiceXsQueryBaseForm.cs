/*
 * Looks up the controls of a bill query form and connects them to InVoiceXsQueryBaseAction: the
 * form's Loading event, five events of an RFGrid, and a row of buttons. Some buttons and the grid
 * share a handler. Row double-click and __button1 both open doShowBill. The two voucher buttons
 * each have their own handler.
 */
namespace CarpaClient.Invoice
{
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using Galbenia.Windows.Controls;
	using CarpaClient.Controls;

	public class InVoiceXsQueryBaseForm : Form
	{
		internal HiddenField type;
		internal TextLabel stype;
		/// <summary>
		/// The field type RFGrid and the type argument in the lookup below must agree.
		/// </summary>
		internal RFGrid grid;
		internal XWPrintButton btnPrint;
		internal HSpacer printPannel;
		internal Button btnConfig;
		/// <summary>
		/// The field named doEdit is the sending Button, and action.doEdit is the handler it feeds.
		/// </summary>
		internal Button doEdit;
		internal Button btnDelBill;
		internal Button btnPass;
		internal Button btnRedWord;
		internal Button btnCreateVoucher;
		internal Button btnCreateVoucherOneByOne;
		internal Button btnModifyBill;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.type = this.GetControl<HiddenField>("type");
			this.stype = this.GetControl<TextLabel>("stype");
			this.grid = this.GetControl<RFGrid>("grid");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			this.btnConfig = this.GetControl<Button>("btnConfig");
			this.doEdit = this.GetControl<Button>("doEdit");
			this.btnDelBill = this.GetControl<Button>("btnDelBill");
			Button __button1 = this.GetControl<Button>("__button1");
			this.btnPass = this.GetControl<Button>("btnPass");
			this.btnRedWord = this.GetControl<Button>("btnRedWord");
			this.btnCreateVoucher = this.GetControl<Button>("btnCreateVoucher");
			this.btnCreateVoucherOneByOne = this.GetControl<Button>("btnCreateVoucherOneByOne");
			this.btnModifyBill = this.GetControl<Button>("btnModifyBill");

			var action = (InVoiceXsQueryBaseAction)this.Action;
			// doLodading is bound by this exact name, so the method on the action and this
			// reference must change together.
			this.Loading += new System.EventHandler(action.doLodading);
			// doShowBill handles both a row double-click and a click on __button1.
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			// SelectionChanged and RowRendering each go to their own handler, so per-row and
			// selection logic stay apart in the action.
			this.grid.SelectionChanged += new System.EventHandler(action.SelectionChanged);
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
			this.btnConfig.Click += new System.EventHandler(action.doInput);
			this.doEdit.Click += new System.EventHandler(action.doEdit);
			this.btnDelBill.Click += new System.EventHandler(action.doDel);
			__button1.Click += new System.EventHandler(action.doShowBill);
			this.btnPass.Click += new System.EventHandler(action.doBatchPass);
			this.btnRedWord.Click += new System.EventHandler(action.doRedWord);
			// btnCreateVoucher and btnCreateVoucherOneByOne call different handlers, even though
			// their names are alike.
			this.btnCreateVoucher.Click += new System.EventHandler(action.doCreateVoucher);
			this.btnCreateVoucherOneByOne.Click += new System.EventHandler(action.doCreateVoucherOneByOne);
			this.btnModifyBill.Click += new System.EventHandler(action.doModifyPassBill);
		}
	}
}
