/*
 * Only casts the form's Action to FixedChangedQueryAction; no controls are fetched and no events
 * are subscribed.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Vch
{
	public class FixedChangedQueryForm : Form
	{
	    [DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			FixedChangedQueryAction action = (FixedChangedQueryAction)base.Action;
		}
	}
}
