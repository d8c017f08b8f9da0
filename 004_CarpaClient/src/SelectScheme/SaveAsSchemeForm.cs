/*
 * Fetches the schemeName text box into a field and casts the form's Action to SaveAsSchemeAction.
 * The cast throws InvalidCastException for any other action type, and no events are attached.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.SelectScheme
{	
	/// <summary>
	/// 另存方案表单
	/// </summary>
	public class SaveAsSchemeForm : Form
	{
        internal TextEdit schemeName;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            schemeName = GetControl<TextEdit>("schemeName");
            SaveAsSchemeAction action = (SaveAsSchemeAction)this.Action;
        }
	}	
}
