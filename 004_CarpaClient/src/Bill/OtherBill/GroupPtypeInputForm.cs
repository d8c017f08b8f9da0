/*
 * Binds an input form's hidden fields, text and number edits, grid and buttons to named controls.
 * It then hands lifecycle, hotkey, grid and button events to GroupPtypeInputAction. Every field is
 * looked up before any handler is attached.
 */
namespace CarpaClient.Bill.OtherBill {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class GroupPtypeInputForm : Form {
		
		internal HiddenField limit;
		
		internal HiddenField limittype;
		
		internal Hotkey KeyIns;
		
		internal TextEdit FullName;
		
		internal TextEdit UserCode;
		
		internal TextEdit ISNamePy;
		
		internal TextEdit BarCode;
		
		internal TextEdit Standard;
		
		internal TextEdit IsType;
		
		internal TextEdit Uname;
		
		internal NumberEdit Price;
		
		internal TextEdit Summery;
		
		internal GraspControls.GraspGrid Grid;
		
		internal GraspControls.GraspButton Help;
		
		internal GraspControls.GraspXWPrintButton Print;
		
		internal ReportAction PrintReport;
		
		internal GraspControls.GraspButton btnDoOk;
		
		internal GraspControls.GraspCancelButton Close;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			// Each GetControl call uses the same name string as the field it fills, so renaming a
			// control means changing both the name and this string.
			this.limit = this.GetControl<HiddenField>("limit");
			this.limittype = this.GetControl<HiddenField>("limittype");
			this.KeyIns = this.GetControl<Hotkey>("KeyIns");
			this.FullName = this.GetControl<TextEdit>("FullName");
			this.UserCode = this.GetControl<TextEdit>("UserCode");
			this.ISNamePy = this.GetControl<TextEdit>("ISNamePy");
			this.BarCode = this.GetControl<TextEdit>("BarCode");
			this.Standard = this.GetControl<TextEdit>("Standard");
			this.IsType = this.GetControl<TextEdit>("IsType");
			this.Uname = this.GetControl<TextEdit>("Uname");
			this.Price = this.GetControl<NumberEdit>("Price");
			this.Summery = this.GetControl<TextEdit>("Summery");
			this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
			this.Help = this.GetControl<GraspControls.GraspButton>("Help");
			this.Print = this.GetControl<GraspControls.GraspXWPrintButton>("Print");
			this.PrintReport = this.GetControl<ReportAction>("PrintReport");
			this.btnDoOk = this.GetControl<GraspControls.GraspButton>("btnDoOk");
			this.Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
			GroupPtypeInputAction action = ((GroupPtypeInputAction)(this.Action));
			this.Loading += new System.EventHandler(action.DoFormLoading);
			// DoCloseing receives CancelEventArgs, so it can set Cancel to keep the form open.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoCloseing);
			this.KeyIns.Execute += new System.EventHandler(action.DoKeyInsert);
			// Among the text and number edits, Uname is the only one with a handler. Leaving it
			// calls DoUnitTextLostFocus.
			this.Uname.LostFocus += new System.EventHandler(action.DoUnitTextLostFocus);
			// The grid's SelectionBeforeChanged event goes to DoSelectionBeforeChanged; no other
			// grid event is handled here.
			this.Grid.SelectionBeforeChanged += new System.EventHandler(action.DoSelectionBeforeChanged);
			this.Help.Click += new System.EventHandler(action.DoHelp);
			this.btnDoOk.Click += new System.EventHandler(action.DoConfirm);
		}
	}
}
