/*
 * Finds two text edits and one button by name, keeps the text edits in internal fields, and sends
 * the button's click to UFOCategoryAction.doOK.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.UFO
{
	public class UFOCategoryForm : Form
	{
	    [DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
		    this.typeid = base.GetControl<TextEdit>("typeid");
		    this.name = base.GetControl<TextEdit>("name");
		    Button __button1 = base.GetControl<Button>("__button1");
		
			UFOCategoryAction action = (UFOCategoryAction)base.Action;
		
            __button1.Click += new EventHandler(action.doOK);
		}
		
        internal TextEdit typeid;

        internal TextEdit name;
	}
}
