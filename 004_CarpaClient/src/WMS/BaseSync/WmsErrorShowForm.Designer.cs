#pragma warning disable 1591

namespace CarpaClient.WMS.BaseSync {
	/// <summary>
	/// 提示信息
	/// </summary>
	public class WmsErrorShowForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.MemoEdit" />: form_fields_layout.errorInfo
	    /// </summary>
		internal Galbenia.Windows.Controls.MemoEdit errorInfo;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.errorInfo = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("errorInfo");
			WmsErrorShowAction controlAction = (WmsErrorShowAction) base.Action;
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
