/*
 * Connects the commission query form to a CommissionQueryAction. InitializeAction stores the grid,
 * print controls, a hidden field and nine buttons in fields, then hooks the grid's double-click
 * and each button's click to an action method. The print button, print spacer and hidden field get
 * no handler here and are only exposed as fields.
 */
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using System;

namespace CarpaClient.AdvancedCommission {
public class CommissionQueryForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal XWGrid grid;
	internal XWPrintButton btnPrint;
	internal HSpacer printPannel;
	internal HiddenField hidunion;
	internal Button btnInput;
	internal Button btnAdd;
	internal Button btnView;
	internal Button btnUpdate;
	internal Button btnDelete;
	internal Button btnHide;
	internal Button btnCheck;
	internal Button RevPass;
	internal Button btnGenerate;
	#endregion
	protected override void InitializeAction()
	{
		this.grid = base.GetControl<XWGrid>("grid");
		this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
		this.printPannel = base.GetControl<HSpacer>("printPannel");
		this.hidunion = base.GetControl<HiddenField>("hidunion");
		this.btnInput = base.GetControl<Button>("btnInput");
		this.btnAdd = base.GetControl<Button>("btnAdd");
		this.btnView = base.GetControl<Button>("btnView");
		this.btnUpdate = base.GetControl<Button>("btnUpdate");
		this.btnDelete = base.GetControl<Button>("btnDelete");
		this.btnHide = base.GetControl<Button>("btnHide");
		this.btnCheck = base.GetControl<Button>("btnCheck");
		this.RevPass = base.GetControl<Button>("RevPass");
		this.btnGenerate = base.GetControl<Button>("btnGenerate");
		CommissionQueryAction action = (CommissionQueryAction)Action; 
		// A double-click goes to its own handler, doRowDbClick, not to the doShowBill used by the
		// view button.
		grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
		btnInput.Click += new EventHandler(action.doShow);
		btnAdd.Click += new EventHandler(action.doAddBill);
		// View, update and delete are separate handlers, so each one acts on the grid's current
		// row on its own terms inside the action.
		btnView.Click += new EventHandler(action.doShowBill);
		btnUpdate.Click += new EventHandler(action.doEditBill);
		btnDelete.Click += new EventHandler(action.doDelete);
		btnHide.Click += new EventHandler(action.doHide);
		btnCheck.Click += new EventHandler(action.doCheck);
		RevPass.Click += new EventHandler(action.doRevPass);
		// The generate button runs doShowLine, not a handler named for generating.
		btnGenerate.Click += new EventHandler(action.doShowLine);
	}
	#endregion
}
}
