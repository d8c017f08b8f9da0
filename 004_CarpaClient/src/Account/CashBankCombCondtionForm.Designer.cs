#pragma warning disable 1591

namespace CarpaClient.Account {
	/// <summary>
	/// 可转账合并设置
	/// </summary>
	public class CashBankCombCondtionForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.VPanel" />: ___layout2卍.schemePanel
	    /// </summary>
		internal Galbenia.Windows.Controls.VPanel schemePanel;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DataGrid" />: schemeGridLayout.SchemeGrid
	    /// </summary>
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: buttonsPanel.saveAsScheme
	    /// </summary>
		internal Galbenia.Windows.Controls.Button saveAsScheme;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: buttonsPanel.delectScheme
	    /// </summary>
		internal Galbenia.Windows.Controls.Button delectScheme;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.SpeedButton" />: buttonsPanel.showScheme
	    /// </summary>
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.RadioButtonList" />: ___layout3卍.rdoType
	    /// </summary>
		internal Galbenia.Windows.Controls.RadioButtonList rdoType;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DateEdit" />: ___layout0卍.StartDate
	    /// </summary>
		internal Galbenia.Windows.Controls.DateEdit StartDate;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DateEdit" />: ___layout1卍.EndDate
	    /// </summary>
		internal Galbenia.Windows.Controls.DateEdit EndDate;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: form_fields_layout.cid
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit cid;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: form_fields_layout.ATypeid
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit ATypeid;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: form_fields_layout.stype
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit stype;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: form_fields_layout.dealbtype
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit dealbtype;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: form_fields_layout.btype
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit btype;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: form_fields_layout.etype
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit etype;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: form_fields_layout.dtype
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit dtype;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: form_buttons_layout.defaultScheme
	    /// </summary>
		internal Galbenia.Windows.Controls.Button defaultScheme;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.Button" />: form_buttons_layout.btnOk
	    /// </summary>
		internal Galbenia.Windows.Controls.Button btnOk;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.rdoType = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rdoType");
			this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
			this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
			this.cid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("cid");
			this.ATypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ATypeid");
			this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			this.dealbtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dealbtype");
			this.btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
			this.etype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
			this.dtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtype");
			this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			CashBankCombCondtionAction controlAction = (CashBankCombCondtionAction) base.Action;
			this.rdoType.Change += controlAction.doQueryTypeChange;
			this.btnOk.Click += controlAction.doConfirm;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
