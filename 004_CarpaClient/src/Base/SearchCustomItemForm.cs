/*
 * Binds one grid and an unnamed confirm button to a SearchCustomItemAction, so a row double click,
 * Enter on a row and the button click all go to doOK.
 */
namespace CarpaClient.Base {

	#region << Form Declare >>

	/// <summary>
	/// SearchCustomItemForm
	/// </summary>
	public class SearchCustomItemForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for SearchCustomItemForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.XWGrid BaseItemList;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.BaseItemList = this.GetControl<Galbenia.Windows.Controls.XWGrid>("BaseItemList");
			Galbenia.Windows.Controls.Button button1;
			button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			SearchCustomItemAction a = (SearchCustomItemAction)this.Action;
			this.BaseItemList.RowDoubleClick += new System.EventHandler(a.doOK);
			// RowEnterPress uses EventHandler<CancelEventArgs>, so doOK must fit that delegate
			// too, either as an overload or by taking EventArgs, from which CancelEventArgs
			// derives.
			this.BaseItemList.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(a.doOK);
			button1.Click += new System.EventHandler(a.doOK);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="SearchCustomItemForm"/> class.
		/// </summary>
		public SearchCustomItemForm() : base() { }
	}

	#endregion << Form Declare >>
}
