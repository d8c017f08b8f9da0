#pragma warning disable 1591

namespace CarpaClient.Common {
	/// <summary>
	/// SearchGridSelectorForm
	/// </summary>
	public class SearchAcItemsGridSelectorForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.HPanel" />: mainRegion.SearchPnl
	    /// </summary>
		internal Galbenia.Windows.Controls.HPanel SearchPnl;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.TextEdit" />: mainRegion.txtSearch
	    /// </summary>
		internal Galbenia.Windows.Controls.TextEdit txtSearch;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWGrid" />: mainRegion.grid
	    /// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWPrevLayerButton" />: mainRegion.btnPre
	    /// </summary>
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWNextLayerButton" />: mainRegion.btnNext
	    /// </summary>
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.SearchPnl = base.GetControl<Galbenia.Windows.Controls.HPanel>("SearchPnl");
			this.txtSearch = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtSearch");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			SearchAcItemsGridSelectorAction controlAction = (SearchAcItemsGridSelectorAction) base.Action;
			this.txtSearch.EnterPress += controlAction.doFilter;
			__button1.Click += controlAction.doFilter;
			this.grid.RowDoubleClick += controlAction.doConfirm;
			this.grid.NonNextLayerDoubleClick += controlAction.doRowDbClick;
			this.grid.RowEnterPress += controlAction.doEnterPress;
			__button2.Click += controlAction.doConfirm;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
