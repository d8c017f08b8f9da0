/*
 * Connects an allot-apply query form to PosAllotApplyQueryAction. InitializeAction first resolves
 * every control by its layout name into fields, then subscribes grid and button events to the
 * action's methods. The lookups must come first, because subscribing to an event through a field
 * that is still null throws NullReferenceException. All handlers run on the single action instance
 * cast from this.Action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Stock
{
	public class PosAllotApplyQueryForm:Form
	{
		internal XWGrid grid;
		internal Button Accept;
		internal Button Rejected;
		internal Button Add;
		internal Button Modify;
		internal Button Delete;
		internal Button Invalid;
		internal Button Check;
		internal Button Export;
		internal Button Stop;
		internal Button FreeStop;
		internal Button StopDetail;
		internal XWMenuButton CreateAllotBill;
		internal PopupMenu CreateAllotBillDropDown;
		internal MenuItem CreateMoveBill;
		internal MenuItem CreateMoveBjBill;

		protected override void InitializeAction()
		{
			this.grid = this.GetControl<XWGrid>("grid");
			// Like the named buttons, this control is found by its string name. Unlike them, it
			// stays a local, so its doInput wiring exists only on the control itself.
			Button __button1 = this.GetControl<Button>("__button1");
			this.Accept = this.GetControl<Button>("Accept");
			this.Rejected = this.GetControl<Button>("Rejected");
			this.Add = this.GetControl<Button>("Add");
			this.Modify = this.GetControl<Button>("Modify");
			this.Delete = this.GetControl<Button>("Delete");
			this.Invalid = this.GetControl<Button>("Invalid");
			this.Check = this.GetControl<Button>("Check");
			this.Export = this.GetControl<Button>("Export");
			this.Stop = this.GetControl<Button>("Stop");
			this.FreeStop = this.GetControl<Button>("FreeStop");
			this.StopDetail = this.GetControl<Button>("StopDetail");
			// The menu button, its drop-down and both menu items are looked up and stored, but
			// this method attaches no handler to any of them.
			this.CreateAllotBill = this.GetControl<XWMenuButton>("CreateAllotBill");
			this.CreateAllotBillDropDown = this.GetControl<PopupMenu>("CreateAllotBillDropDown");
			this.CreateMoveBill = this.GetControl<MenuItem>("CreateMoveBill");
			this.CreateMoveBjBill = this.GetControl<MenuItem>("CreateMoveBjBill");
			// The cast throws InvalidCastException if Action is another type, which happens before
			// any event below is wired.
			PosAllotApplyQueryAction action = (PosAllotApplyQueryAction)this.Action;
			// Row double-click and cell rendering go to the action. Each of the twelve Click
			// subscriptions that follow maps one button to the action method of matching name.
			this.grid.RowDoubleClick += new EventHandler(action.doRowDoubleClick);
			this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
			__button1.Click += new EventHandler(action.doInput);
			this.Accept.Click += new EventHandler(action.doAccept);
			this.Rejected.Click += new EventHandler(action.doRejected);
			this.Add.Click += new EventHandler(action.doAdd);
			this.Modify.Click += new EventHandler(action.doModify);
			this.Delete.Click += new EventHandler(action.doDelete);
			this.Invalid.Click += new EventHandler(action.doInvalid);
			this.Check.Click += new EventHandler(action.doCheck);
			this.Export.Click += new EventHandler(action.doExport);
			this.Stop.Click += new EventHandler(action.doStop);
			this.FreeStop.Click += new EventHandler(action.doFreeStop);
			this.StopDetail.Click += new EventHandler(action.doStopDetail);
		}
	}
}
