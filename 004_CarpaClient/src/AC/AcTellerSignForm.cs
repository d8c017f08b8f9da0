/*
 * Connects the teller sign form's controls to the handlers of its AcTellerSignAction.
 * InitializeAction looks up each control by its layout name, stores the named ones in fields and
 * casts the form's Action to AcTellerSignAction. It then hooks grid events (double-click, data
 * bind, row rendering) and the button clicks to methods on that action, so all of the form's
 * behaviour lives in the action.
 */
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using System;

namespace CarpaClient.AC {
public class AcTellerSignForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal HiddenField queryconditions;
	internal XWGrid grid;
	internal Button btnCheckCk;
	internal Button sign;
	internal Button cancelsign;
	internal Button batchsign;
	internal Button loadvoucher;
	#endregion
	protected override void InitializeAction()
	{
		this.queryconditions = base.GetControl<HiddenField>("queryconditions");
		this.grid = base.GetControl<XWGrid>("grid");
		this.btnCheckCk = base.GetControl<Button>("btnCheckCk");
		// This button is held only in a local, not a field, so other code cannot reach it through
		// the form; its click refreshes the grid.
		Button cButton1 = base.GetControl<Button>("__button1");
		this.sign = base.GetControl<Button>("sign");
		this.cancelsign = base.GetControl<Button>("cancelsign");
		this.batchsign = base.GetControl<Button>("batchsign");
		this.loadvoucher = base.GetControl<Button>("loadvoucher");
		AcTellerSignAction action = (AcTellerSignAction)Action; 
		grid.RowDoubleClick += new EventHandler(action.doShowBill);
		grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
		grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
		btnCheckCk.Click += new EventHandler(action.doCheckCk);
		cButton1.Click += new EventHandler(action.doGridRefresh);
		sign.Click += new EventHandler(action.Sign);
		cancelsign.Click += new EventHandler(action.CancelSign);
		batchsign.Click += new EventHandler(action.BatchSign);
		// The load button and a grid row double-click both run doShowBill, so a change to that
		// handler affects both.
		loadvoucher.Click += new EventHandler(action.doShowBill);
	}
	#endregion
}
}
