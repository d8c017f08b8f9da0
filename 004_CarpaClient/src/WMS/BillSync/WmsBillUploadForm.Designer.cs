#pragma warning disable 1591

namespace CarpaClient.WMS.BillSync {
	/// <summary>
	/// 单据上传下载
	/// </summary>
	public class WmsBillUploadForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DateEdit" />: layout卍layout0卍.startdate
	    /// </summary>
		internal Galbenia.Windows.Controls.DateEdit startdate;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DateEdit" />: layout卍layout0卍.enddate
	    /// </summary>
		internal Galbenia.Windows.Controls.DateEdit enddate;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: layout卍layout0卍.ktypeFullName
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.SelectorEdit" />: layout卍layout0卍.sbillType
	    /// </summary>
		internal Galbenia.Windows.Controls.SelectorEdit sbillType;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DropDownEdit" />: layout卍layout0卍.billstate
	    /// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit billstate;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DropDownEdit" />: layout卍layout0卍.uploadstate
	    /// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit uploadstate;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWGrid" />: layout卍layout1卍.grid
	    /// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWPrintButton" />: layout卍layout1卍.btnPrint
	    /// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.HSpacer" />: layout卍layout1卍.printPannel
	    /// </summary>
		internal Galbenia.Windows.Controls.HSpacer printPannel;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: layout卍gridButtonLayout卍.btnUploadBill
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnUploadBill;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: layout卍gridButtonLayout卍.btnSyncBillInfo
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnSyncBillInfo;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: layout卍gridButtonLayout卍.btnCreateBill
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnCreateBill;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.ktypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
			this.sbillType = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("sbillType");
			this.billstate = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("billstate");
			this.uploadstate = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("uploadstate");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnUploadBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnUploadBill");
			this.btnSyncBillInfo = base.GetControl<Galbenia.Windows.Controls.Button>("btnSyncBillInfo");
			this.btnCreateBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnCreateBill");
			WmsBillUploadAction controlAction = (WmsBillUploadAction) base.Action;
			this.sbillType.ButtonClick += controlAction.doBillSelect;
			this.sbillType.SelectorSelected += controlAction.doBillSelectSelected;
			__button1.Click += controlAction.doQuery;
			__卍grid卍multiSelectColumn1.Change += controlAction.doSelectChange;
			this.btnUploadBill.Click += controlAction.doUploadBill;
			this.btnSyncBillInfo.Click += controlAction.doSyncBillInfo;
			this.btnCreateBill.Click += controlAction.doCreateBill;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
