#pragma warning disable 1591

namespace CarpaClient.QP.Nvip {
	/// <summary>
	/// 会员折扣账单
	/// </summary>
	public class SelectVipCentToMoneyBillDraftForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DateEdit" />: grid_panel_layout.startDate
	    /// </summary>
		internal Galbenia.Windows.Controls.DateEdit startDate;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DateEdit" />: grid_panel_layout.endDate
	    /// </summary>
		internal Galbenia.Windows.Controls.DateEdit endDate;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: grid_panel_layout.btnQuery
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnQuery;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.HPanel" />: stypePanel_layout.stypePanel
	    /// </summary>
		internal Galbenia.Windows.Controls.HPanel stypePanel;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.TextEdit" />: stypeInputLayout卍.VipCardCode
	    /// </summary>
		internal Galbenia.Windows.Controls.TextEdit VipCardCode;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: stypeInputLayout卍.stype
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit stype;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: stypeInputLayout卍.dtypeFullName
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: stypeInputLayout卍.etypeFullName
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: stypeInputLayout卍.Denominated
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.TextEdit" />: stypeInputLayout卍.billcode
	    /// </summary>
		internal Galbenia.Windows.Controls.TextEdit billcode;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWGrid" />: grid_panel_layout.grid
	    /// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: form_buttons_layout.showLendBill
	    /// </summary>
		internal Galbenia.Windows.Controls.Button showLendBill;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: form_buttons_layout.btnConfirm
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnConfirm;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
			this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
			this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
			this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.VipCardCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("VipCardCode");
			this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
			this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
			this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
			this.billcode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("billcode");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.showLendBill = base.GetControl<Galbenia.Windows.Controls.Button>("showLendBill");
			this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
			SelectVipCentToMoneyBillDraftAction controlAction = (SelectVipCentToMoneyBillDraftAction) base.Action;
			this.Loaded += controlAction.doFormLoaded;
			this.btnQuery.Click += controlAction.doQuery;
			this.grid.RowDoubleClick += controlAction.doConfirm;
			this.showLendBill.Click += controlAction.doShowBill;
			this.btnConfirm.Click += controlAction.doConfirm;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
