/*
 * Stores eight hidden fields, a title, a grid and a save button from the form's controls. It then
 * routes form closing, grid editing and saving to an AccountingPeriodAssistAction.
 */
namespace CarpaClient.Service
{
	using System;
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	
	public partial class AccountingPeriodAssistForm : Form
	{
		/// <summary>
		/// The hidden fields come in pairs, each name repeated with a "for" suffix; none of them
		/// gets a handler here.
		/// </summary>
		internal HiddenField iniytotal;
		internal HiddenField fdebit;
		internal HiddenField fcredit;
		internal HiddenField initotal;
		internal HiddenField iniytotalfor;
		internal HiddenField fdebitfor;
		internal HiddenField fcreditfor;
		internal HiddenField initotalfor;
		internal Label title;
		internal XWGrid grid;
		internal Button btnSave;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.iniytotal = this.GetControl<HiddenField>("iniytotal");
			this.fdebit = this.GetControl<HiddenField>("fdebit");
			this.fcredit = this.GetControl<HiddenField>("fcredit");
			this.initotal = this.GetControl<HiddenField>("initotal");
			this.iniytotalfor = this.GetControl<HiddenField>("iniytotalfor");
			this.fdebitfor = this.GetControl<HiddenField>("fdebitfor");
			this.fcreditfor = this.GetControl<HiddenField>("fcreditfor");
			this.initotalfor = this.GetControl<HiddenField>("initotalfor");
			this.title = this.GetControl<Label>("title");
			this.grid = this.GetControl<XWGrid>("grid");
			this.btnSave = this.GetControl<Button>("btnSave");
			AccountingPeriodAssistAction action = ((AccountingPeriodAssistAction)(this.Action));
			// alertSave is attached to the form's own Closing event, not to a control, so it runs
			// when the form raises Closing.
			this.Closing += action.alertSave;
			// The grid's two events go to separate handlers: doGetIhashObject when a cell edit
			// begins, and modifyData when data changes.
			grid.CellBeginEdit += action.doGetIhashObject;
			grid.Change += action.modifyData;
			btnSave.Click += action.doSave;
		}
	}
}
