#pragma warning disable 1591

namespace CarpaClient.Account {
	/// <summary>
	/// 品牌公司费用调整录入
	/// </summary>
	public class BrandCompanyExpenseInputForm : Galbenia.Windows.Controls.Form {
	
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
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: form_fields_layout.EtypeSelector
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit EtypeSelector;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWSelectorEdit" />: form_fields_layout.BtypeSelector
	    /// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit BtypeSelector;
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
			this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
			this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
			this.EtypeSelector = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("EtypeSelector");
			this.BtypeSelector = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BtypeSelector");
			this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			BrandCompanyExpenseInputAction controlAction = (BrandCompanyExpenseInputAction) base.Action;
			this.btnOk.Click += controlAction.doConfirm;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
