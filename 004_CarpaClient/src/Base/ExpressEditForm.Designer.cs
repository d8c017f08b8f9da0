#pragma warning disable 1591

namespace CarpaClient.Base {
	/// <summary>
	/// 快递信息编辑
	/// </summary>
	public class ExpressEditForm : Galbenia.Windows.Controls.Form {
	
	    #pragma warning disable 0649
	    /// <summary>
	    ///<see cref="Carpa.Windows.Controls.DropDownEdit" />: gridLayout卍.company
	    /// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit company;
	    #pragma warning restore 0649
	
		/// <summary>
		/// Initializes the Local-Variable(控件局部变量) for this class.
		/// </summary>
		#pragma warning disable 0169
		#pragma warning disable 0414
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.company = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("company");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			ExpressEditAction controlAction = (ExpressEditAction) base.Action;
			__button1.Click += controlAction.SaveData;
			
		}
		#pragma warning restore 0169
		#pragma warning restore 0414
	}
}
#pragma warning restore 1591
