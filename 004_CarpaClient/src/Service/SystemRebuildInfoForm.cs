/*
 * Looks up the single grid control into a field and casts base.Action to SystemRebuildInfoAction,
 * attaching no event handlers.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class SystemRebuildInfoForm : Form
    {
		internal CarpaClient.Controls.RFGrid grid;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
			var Action = (SystemRebuildInfoAction)base.Action;
		}
    }
}
