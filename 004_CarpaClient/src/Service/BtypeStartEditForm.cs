/*
 * Binds a form's named controls to typed fields so other code can reach them directly.
 * InitializeAction fetches each control from the form by its string key through GetControl and
 * then casts the form's Action to BtypeStartEditAction. No event handler is attached in this
 * method.
 */
namespace CarpaClient.Service
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;


	public class BtypeStartEditForm : global::Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// Each field holds null until InitializeAction runs and fills it.
		/// </summary>
		internal global::Galbenia.Windows.Controls.HiddenField typeid;
		internal global::Galbenia.Windows.Controls.HiddenField bTypeLx;
		internal global::Galbenia.Windows.Controls.Label repName;
		internal global::Galbenia.Windows.Controls.TextEdit fullname;
		internal global::Galbenia.Windows.Controls.HPanel sTypeHPanel;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit stype;
		internal global::Galbenia.Windows.Controls.NumberEdit total;
		internal global::Galbenia.Windows.Controls.NumberEdit pretotal;
		internal global::Galbenia.Windows.Controls.XWGrid grid;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this method by default.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			// GetControl is given only the string key, so renaming a field does not change which
			// control is fetched. The key and the field would then no longer match.
			this.typeid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("typeid");
			this.bTypeLx = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("bTypeLx");
			this.repName = base.GetControl<global::Galbenia.Windows.Controls.Label>("repName");
			this.fullname = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("fullname");
			this.sTypeHPanel = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("sTypeHPanel");
			this.stype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			this.total = base.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("total");
			this.pretotal = base.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("pretotal");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			BtypeStartEditAction act = (BtypeStartEditAction)base.Action;
		}
	}
}
