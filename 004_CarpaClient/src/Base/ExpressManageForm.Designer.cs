#pragma warning disable 1591

namespace CarpaClient.Base {
	/// <summary>
	/// 快递管理
	/// </summary>
	public class ExpressManageForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: layout卍buttonLayout卍.Query
	    /// </summary>
		internal Galbenia.Windows.Controls.Button Query;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.VBlock" />: layout卍gridLayout卍.renderBlock
	    /// </summary>
		internal Galbenia.Windows.Controls.VBlock renderBlock;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWGrid" />: layout卍gridLayout卍.grid
	    /// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWPrintButton" />: layout卍gridLayout卍.btnPrint
	    /// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.ReportAction" />: layout卍gridLayout卍.acReport
	    /// </summary>
		internal Galbenia.Windows.Controls.ReportAction acReport;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.HSpacer" />: layout卍gridLayout卍.printPannel
	    /// </summary>
		internal Galbenia.Windows.Controls.HSpacer printPannel;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: layout卍buttonLayout卍.EditExpress
	    /// </summary>
		internal Galbenia.Windows.Controls.Button EditExpress;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.Query = base.GetControl<Galbenia.Windows.Controls.Button>("Query");
			this.renderBlock = base.GetControl<Galbenia.Windows.Controls.VBlock>("renderBlock");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.EditExpress = base.GetControl<Galbenia.Windows.Controls.Button>("EditExpress");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			ExpressManageAction controlAction = (ExpressManageAction) base.Action;
			this.Query.Click += controlAction.QueryData;
			this.grid.RowDoubleClick += controlAction.GridRowDoubleClick;
			__button1.Click += controlAction.AddExpress;
			this.EditExpress.Click += controlAction.EditExpress;
			__button2.Click += controlAction.DeleteExpress;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
