/*
 * Sets up a bill form by looking up three hidden fields, header editors, a grid, print controls
 * and seven Button controls into fields. It then wires form, editor, grid and button events to a
 * NewTcBillDataAction taken from the base Form. Besides control events, it hooks the form's own
 * Loaded and Closing events, so the action runs code when the page opens and when it is about to
 * close. All lookups precede the subscriptions because each handler is attached through a field
 * set above. Several fields, such as BillCode, StartDate, EndDate and btnPrint, get no handler
 * here.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace  CarpaClient.Vch{public  class NewTcBillDataForm : Form{
	internal Galbenia.Windows.Controls.HiddenField BillType; 
	internal Galbenia.Windows.Controls.HiddenField BillNumberId; 
	internal Galbenia.Windows.Controls.HiddenField PostTime; 
	internal Galbenia.Windows.Controls.VPanel BillHeader; 
	internal Galbenia.Windows.Controls.TextEdit TcFunction; 
	internal Galbenia.Windows.Controls.TextEdit BillCode; 
	internal Galbenia.Windows.Controls.XWSelectorEdit Subsite; 
	internal Galbenia.Windows.Controls.DateEdit BillDate; 
	internal Galbenia.Windows.Controls.DateEdit StartDate; 
	internal Galbenia.Windows.Controls.DateEdit EndDate; 
	internal Galbenia.Windows.Controls.XWSelectorEdit Explain; 
	internal Galbenia.Windows.Controls.XWSelectorEdit Comment; 
	internal Galbenia.Windows.Controls.XWGrid Grid; 
	internal Galbenia.Windows.Controls.HPanel BillUp; 
	internal Galbenia.Windows.Controls.Button auditBill; 
	internal Galbenia.Windows.Controls.Button auditBillProcess; 
	internal Galbenia.Windows.Controls.XWPrintButton btnPrint; 
	internal Galbenia.Windows.Controls.ReportAction acReport; 
	internal Galbenia.Windows.Controls.Button NewBill; 
	internal Galbenia.Windows.Controls.Button VaildataDraft; 
	internal Galbenia.Windows.Controls.Button DeleteBill; 
	internal Galbenia.Windows.Controls.Button CheckVocher; 
	internal Galbenia.Windows.Controls.Button RevPass; 
	internal Galbenia.Windows.Controls.CloseButton btnClose; 
	protected override void InitializeAction() 
	{
	    this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
	    this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
	    this.PostTime = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PostTime");
	    this.BillHeader = base.GetControl<Galbenia.Windows.Controls.VPanel>("BillHeader");
	    this.TcFunction = base.GetControl<Galbenia.Windows.Controls.TextEdit>("TcFunction");
	    this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
	    this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
	    this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
	    this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
	    this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
	    this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
	    this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
	    this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
	    this.BillUp = base.GetControl<Galbenia.Windows.Controls.HPanel>("BillUp");
	    this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
	    this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
	    this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
	    this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
	    this.NewBill = base.GetControl<Galbenia.Windows.Controls.Button>("NewBill");
	    this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
	    this.DeleteBill = base.GetControl<Galbenia.Windows.Controls.Button>("DeleteBill");
	    this.CheckVocher = base.GetControl<Galbenia.Windows.Controls.Button>("CheckVocher");
	    this.RevPass = base.GetControl<Galbenia.Windows.Controls.Button>("RevPass");
	    this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
	    // The explicit cast throws InvalidCastException when Action holds an object of another
	    // type, so this form only works paired with a NewTcBillDataAction.
	    NewTcBillDataAction action = (NewTcBillDataAction)this.Action;
	    this.Loaded += new EventHandler(action.doFormLoaded);
	    // Closing passes a CancelEventArgs, so doClosePage can set its Cancel flag to keep the
	    // form open.
	    this.Closing += new EventHandler<CancelEventArgs>(action.doClosePage);
	    // Subsite and BillDate share doStypeChange, so a change in either editor runs the same
	    // action code; to tell which editor fired, the handler has to look at its sender.
	    this.Subsite.Change += new EventHandler(action.doStypeChange);
	    this.BillDate.Change += new EventHandler(action.doStypeChange);
	    // Explain and Comment each get their own Enter handler, unlike the shared change handler
	    // above.
	    this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
	    this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
	    this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.GridBeginEdit);
	    this.Grid.SelectionBeforeChanged += new EventHandler(action.dotypeSelectionBeforeChanged);
	    // Each button below maps to exactly one handler, and the names do not always match:
	    // DeleteBill goes to doCheck and NewBill goes to doLoadBill.
	    this.auditBill.Click += new EventHandler(action.DoChechBill);
	    this.auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
	    this.NewBill.Click += new EventHandler(action.doLoadBill);
	    this.VaildataDraft.Click += new EventHandler(action.doVaildata);
	    this.DeleteBill.Click += new EventHandler(action.doCheck);
	    this.CheckVocher.Click += new EventHandler(action.doCheckVocher);
	    this.RevPass.Click += new EventHandler(action.doRevPass);
	}
}
}
