/*
 * Looks up the hbItem block by name and, once the form's Loaded event fires, hands control to
 * PersonalWorkTableAction.doLoaded.
 */
using System;
using Carpa.Silverlight.Framework;

namespace CarpaClient {
	public class PersonalWorkTableForm : Galbenia.Windows.Controls.Form {
		internal Galbenia.Windows.Controls.VBlock hbItem;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			hbItem = base.GetControl<Galbenia.Windows.Controls.VBlock>("hbItem");

			PersonalWorkTableAction action = (PersonalWorkTableAction) this.Action;
			this.Loaded += action.doLoaded;
		}
	}
}
