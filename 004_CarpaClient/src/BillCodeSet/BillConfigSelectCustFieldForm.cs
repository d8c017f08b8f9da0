/*
 * Binds two hidden fields, a grid and a button, and sends the button click to
 * BillConfigSelectCustFieldAction.SelectCustField. Apart from the button, the form wires no
 * events.
 */
#pragma warning disable 1591

namespace CarpaClient.BillCodeSet
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class BillConfigSelectCustFieldForm : Form
	{
		/// <summary>
		/// SelectId and SelectName are hidden fields, so they hold values without showing them;
		/// they are internal so the assembly's code can reach them.
		/// </summary>
		internal HiddenField SelectId;
		internal HiddenField SelectName;
		internal global::Galbenia.Windows.Controls.XWGrid FieldGrid;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.SelectId = base.GetControl<HiddenField>("SelectId");
			this.SelectName = base.GetControl<HiddenField>("SelectName");
			this.FieldGrid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("FieldGrid");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
		    // The cast throws if base.Action is a different action type.
		    BillConfigSelectCustFieldAction formAction = (BillConfigSelectCustFieldAction)base.Action;
			__button1.Click += new System.EventHandler(formAction.SelectCustField);
        }
	}
}
#pragma warning restore 1591
