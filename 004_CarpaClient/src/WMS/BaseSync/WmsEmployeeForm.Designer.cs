#pragma warning disable 1591

namespace CarpaClient.WMS.BaseSync {
	/// <summary>
	/// 员工主表
	/// </summary>
	public class WmsEmployeeForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="CarpaClient.Controls.RFGrid" />: layout卍gridLayout卍.grid
	    /// </summary>
		internal CarpaClient.Controls.RFGrid grid;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWPrintButton" />: layout卍gridLayout卍.btnPrint
	    /// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.HSpacer" />: layout卍gridLayout卍.printPannel
	    /// </summary>
		internal Galbenia.Windows.Controls.HSpacer printPannel;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: layout卍buttonLayout卍.btnSync
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnSync;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: layout卍buttonLayout卍.btnDelSync
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnDelSync;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: layout卍buttonLayout卍.btnShowAll
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnShowAll;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: layout卍buttonLayout卍.btnShowNotUpload
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnShowNotUpload;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnSync");
			this.btnDelSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelSync");
			this.btnShowAll = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowAll");
			this.btnShowNotUpload = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowNotUpload");
			WmsEmployeeAction controlAction = (WmsEmployeeAction) base.Action;
			this.btnSync.Click += controlAction.doSync;
			this.btnDelSync.Click += controlAction.doDelSync;
			this.btnShowAll.Click += controlAction.doShowAll;
			this.btnShowNotUpload.Click += controlAction.doShowNotUpload;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
