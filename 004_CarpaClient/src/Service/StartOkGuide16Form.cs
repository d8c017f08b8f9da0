/*
 * Looks up the btnSTART button by name, stores it in a field and makes its Click call doStart on
 * the form's StartOkGuide16Action.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Diagnostics;

namespace CarpaClient.Service
{
	public class StartOkGuide16Form : Form
	{
		internal Galbenia.Windows.Controls.Button btnSTART;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.btnSTART = this.GetControl<Galbenia.Windows.Controls.Button>("btnSTART");
			// If Action is not a StartOkGuide16Action, this cast throws InvalidCastException.
			// btnSTART is then stored but has no Click handler.
			StartOkGuide16Action action = (StartOkGuide16Action)this.Action;
			this.btnSTART.Click += new System.EventHandler(action.doStart);
		}
	}
}
