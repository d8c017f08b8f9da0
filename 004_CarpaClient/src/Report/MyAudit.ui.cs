/*
 * Connects a list-and-detail form to MyAuditAction. It fetches a main Grid, four detail grids, two
 * drop-downs, five TextLabels, two hidden fields and bottom buttons by name, then subscribes their
 * events. Form lifecycle events go to DoLoading, DoLoaded and DoFormClosing, the hotkey goes to
 * DoF5, and each drop-down's Change event goes to its own handler. The grids A, PKK, PK and P
 * share one before-bind handler and one after-bind handler, so those two methods are the common
 * point for detail binding. AtypeGrid, Print, PrintReport and the panels get no handler here.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows;
using GraspControls;
namespace CarpaClient.Report {
    public class MyAuditForm : Form {
		internal HiddenField limit;
		internal HiddenField limittype;
		internal VBlock FormPanle;
		internal Label PageTitle;
		internal HPanel SecongRight;
		internal DropDownEdit Status;
		internal DropDownEdit VchType;
		internal GraspGrid Grid;
		internal VBlock Detail;
		internal GraspGrid A;
		internal GraspGrid PKK;
		internal GraspGrid PK;
		internal GraspGrid P;
		internal GraspGrid AtypeGrid;
		internal TextLabel AuditOne;
		internal TextLabel AuditThree;
		internal TextLabel AuditFive;
		internal TextLabel AuditTwo;
		internal TextLabel AuditFour;
		internal HPanel BottomLeft;
		internal GraspButton Audit;
		internal GraspButton ShowDetail;
		internal HPanel BottomRightLeft;
		internal GraspButton Help;
		internal GraspXWPrintButton Print;
		internal ReportAction PrintReport;
		internal GraspCancelButton Close;
		internal HPanel BottomRightRight;
		/// <summary>
		/// Every field is assigned before the cast, because each later += dereferences one of these
		/// fields.
		/// </summary>
		protected override void InitializeAction() {
			this.limit = base.GetControl<HiddenField>("limit");
			this.limittype = base.GetControl<HiddenField>("limittype");
			// The hotkey is a local, so its Execute event still reaches DoF5, but no other member
			// of the class can reach the hotkey itself.
			Hotkey __hotkey1 = base.GetControl<Hotkey>("__hotkey1");
			this.FormPanle = base.GetControl<VBlock>("FormPanle");
			this.PageTitle = base.GetControl<Label>("PageTitle");
			this.SecongRight = base.GetControl<HPanel>("SecongRight");
			this.Status = base.GetControl<DropDownEdit>("Status");
			this.VchType = base.GetControl<DropDownEdit>("VchType");
			this.Grid = base.GetControl<GraspGrid>("Grid");
			this.Detail = base.GetControl<VBlock>("Detail");
			this.A = base.GetControl<GraspGrid>("A");
			this.PKK = base.GetControl<GraspGrid>("PKK");
			this.PK = base.GetControl<GraspGrid>("PK");
			this.P = base.GetControl<GraspGrid>("P");
			this.AtypeGrid = base.GetControl<GraspGrid>("AtypeGrid");
			this.AuditOne = base.GetControl<TextLabel>("AuditOne");
			this.AuditThree = base.GetControl<TextLabel>("AuditThree");
			this.AuditFive = base.GetControl<TextLabel>("AuditFive");
			this.AuditTwo = base.GetControl<TextLabel>("AuditTwo");
			this.AuditFour = base.GetControl<TextLabel>("AuditFour");
			this.BottomLeft = base.GetControl<HPanel>("BottomLeft");
			this.Audit = base.GetControl<GraspButton>("Audit");
			this.ShowDetail = base.GetControl<GraspButton>("ShowDetail");
			this.BottomRightLeft = base.GetControl<HPanel>("BottomRightLeft");
			this.Help = base.GetControl<GraspButton>("Help");
			this.Print = base.GetControl<GraspXWPrintButton>("Print");
			this.PrintReport = base.GetControl<ReportAction>("PrintReport");
			this.Close = base.GetControl<GraspCancelButton>("Close");
			this.BottomRightRight = base.GetControl<HPanel>("BottomRightRight");
			// The cast throws InvalidCastException unless Action is a MyAuditAction.
			MyAuditAction action = (MyAuditAction)this.Action;
			this.Loading += new EventHandler(action.DoLoading);
			// Closing passes CancelEventArgs, so DoFormClosing can set Cancel to keep the form
			// open.
			this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormClosing);
			this.Loaded += new EventHandler(action.DoLoaded);
			__hotkey1.Execute += new EventHandler(action.DoF5);
			// Status and VchType have separate change handlers. The second handler is spelled
			// DovchTypeChange, and that exact name must exist on the action for this to compile.
			this.Status.Change += new EventHandler(action.DoStatusChange);
			this.VchType.Change += new EventHandler(action.DovchTypeChange);
			// Grid gets an after-bind handler and a row-rendering handler, which is called per row
			// with DataGridRowRenderingEventArgs.
			this.Grid.AfterDataBind += new EventHandler(action.OnAfterDataBind);
			this.Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.DoRowRendering);
			// A, PKK, PK and P attach the same two handlers, so DoDetailDataBind and
			// DooDetailAfterDataBind can tell the four grids apart only through their sender
			// argument. A change to either handler affects all four grids.
			this.A.BeforeDataBind += new EventHandler(action.DoDetailDataBind);
			this.A.AfterDataBind += new EventHandler(action.DooDetailAfterDataBind);
			this.PKK.BeforeDataBind += new EventHandler(action.DoDetailDataBind);
			this.PKK.AfterDataBind += new EventHandler(action.DooDetailAfterDataBind);
			this.PK.BeforeDataBind += new EventHandler(action.DoDetailDataBind);
			this.PK.AfterDataBind += new EventHandler(action.DooDetailAfterDataBind);
			this.P.BeforeDataBind += new EventHandler(action.DoDetailDataBind);
			this.P.AfterDataBind += new EventHandler(action.DooDetailAfterDataBind);
			this.Audit.Click += new EventHandler(action.DoAuditClick);
			this.ShowDetail.Click += new EventHandler(action.DoShowDetailClick);
			this.Help.Click += new EventHandler(action.DoHelp);
		}
	}
}
