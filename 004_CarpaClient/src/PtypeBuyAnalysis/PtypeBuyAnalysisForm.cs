/*
 * Looks up the form's controls by name and stores them in internal fields, then routes the one
 * wired event, a click on btnPre, to the action's doSelPType handler.
 */
namespace CarpaClient.PtypeBuyAnalysis
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	public class PtypeBuyAnalysisForm : global::Galbenia.Windows.Controls.Form
	{
		
		internal global::Galbenia.Windows.Controls.HiddenField ifcostlimit;
		
		internal global::Galbenia.Windows.Controls.TextLabel ptypefullname;
		
		internal global::Galbenia.Windows.Controls.TextLabel pttypefullname;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		internal global::Galbenia.Windows.Controls.HSpacer printPannel;
		
		internal global::Galbenia.Windows.Controls.Button btnPre;
		
		#region InitializeComponent
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() 
		{
			this.ifcostlimit = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ifcostlimit");
			this.ptypefullname = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("ptypefullname");
			this.pttypefullname = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("pttypefullname");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnPre = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnPre");
			// The base Action is cast to PtypeBuyAnalysisAction. If the form was paired with any
			// other action type, the cast throws InvalidCastException before btnPre is wired. The
			// grid, print button and labels get no handlers here.
			PtypeBuyAnalysisAction action = ((PtypeBuyAnalysisAction)(this.Action));
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnPre)).Click += new System.EventHandler(action.doSelPType);
		}
		
		#endregion
	}
}
