/*
 * Looks up the controls of a list screen with a grid, a report action and a row of command
 * buttons, and connects grid and button events to the handlers of a PosInfoAction. All the logic
 * lives in that action; this class only stores control references. The handlers are attached after
 * the lookups because each subscription reads a field assigned just above it.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Base
{
	public class PosInfoForm : Form
	{
		internal Label  typePath;
		internal XWGrid  grid;
		internal ReportAction  posReport;
		internal HSpacer  printPannel;
		internal Button  btnAddNew;
		internal Button  btnCopy;
		internal Button  BtnUnBind;
		internal Button  btnEdit;
		internal Button  btnQuery;
		internal Button  btnStart;
		internal Button  btnStop;
		internal Button  btnShowStopped;
		internal Button  btnDelete;
		internal Button  btnImport;
		internal Button  btnBankCardItems;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.typePath = this.GetControl<Label>("typePath");
			this.grid = this.GetControl<XWGrid>("grid");
			this.posReport = this.GetControl<ReportAction>("posReport");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			this.btnAddNew = this.GetControl<Button>("btnAddNew");
			this.btnCopy = this.GetControl<Button>("btnCopy");
			this.BtnUnBind = this.GetControl<Button>("BtnUnBind");
			this.btnEdit = this.GetControl<Button>("btnEdit");
			this.btnQuery = this.GetControl<Button>("btnQuery");
			this.btnStart = this.GetControl<Button>("btnStart");
			this.btnStop = this.GetControl<Button>("btnStop");
			this.btnShowStopped = this.GetControl<Button>("btnShowStopped");
			this.btnDelete = this.GetControl<Button>("btnDelete");
			this.btnImport = this.GetControl<Button>("btnImport");
			this.btnBankCardItems = this.GetControl<Button>("btnBankCardItems");

			// The cast throws InvalidCastException if the form was given an action of another
			// type; every handler named below must exist on PosInfoAction for the code to compile.
			PosInfoAction act = (PosInfoAction)this.Action;
			// Three grid events go to the action: the mouse entering a row, a row double-click and
			// row rendering; each button that follows gets exactly one click handler.
			this.grid.RowMouseEnter		+= act.doRowMouseEnter;
			this.grid.RowDoubleClick	+= act.doRowDbClick;
			this.grid.RowRendering		+= act.doRending;
			this.btnAddNew.Click		+= act.doAdd;
			this.btnCopy.Click			+= act.doReplicate;
			this.BtnUnBind.Click		+= act.UnBind;
			this.btnEdit.Click			+= act.doEdit;
			this.btnQuery.Click			+= act.doQueryCond;
			this.btnStart.Click			+= act.doBtnStart;
			this.btnStop.Click			+= act.doBtnStop;
			this.btnShowStopped.Click	+= act.doShowStopped;
			this.btnDelete.Click		+= act.doDelete;
			this.btnImport.Click		+= act.doImport;
			this.btnBankCardItems.Click	+= act.doSetBankCardItems;
		}

		public PosInfoForm()
		{
		}
	}

}
