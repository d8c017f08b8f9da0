/*
 * Binds one grid and an unnamed button to a SelectUnitAction, so that a row double click and the
 * button click both call doConfirm.
 */
namespace CarpaClient.Common
{

	#region << Form Declare >>

	/// <summary>
	/// SelectUnitForm
	/// </summary>
	public class SelectUnitForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for SelectUnitForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.XWGrid grid;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button button1;
			// button1 is looked up by its internal name into a local and used only to attach
			// doConfirm.
			button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			SelectUnitAction a = (SelectUnitAction)this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(a.doConfirm);
			button1.Click += new System.EventHandler(a.doConfirm);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectUnitForm"/> class.
		/// </summary>
		public SelectUnitForm() : base() { }
	}

	#endregion << Form Declare >>
}
