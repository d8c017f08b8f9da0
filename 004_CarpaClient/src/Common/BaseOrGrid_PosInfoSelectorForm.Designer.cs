#pragma warning disable 1591

namespace CarpaClient.Common {
	/// <summary>
	/// OrGridSelectorForm
	/// </summary>
	public class BaseOrGrid_PosInfoSelectorForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.TextEdit" />: searchPanel卍.search
	    /// </summary>
		internal Galbenia.Windows.Controls.TextEdit search;
	    #pragma warning restore 0649
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.XWGrid" />: gridPanel卍.grid
	    /// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.search = base.GetControl<Galbenia.Windows.Controls.TextEdit>("search");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			BaseOrGrid_PosInfoSelectorAction controlAction = (BaseOrGrid_PosInfoSelectorAction) base.Action;
			this.search.EnterPress += controlAction.doFilter;
			__button1.Click += controlAction.doFilter;
			this.grid.RowEnterPress += controlAction.doConfirm;
			this.grid.RowDoubleClick += controlAction.doConfirm;
			__button2.Click += controlAction.doConfirm;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
