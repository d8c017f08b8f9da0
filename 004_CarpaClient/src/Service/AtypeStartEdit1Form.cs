/*
 * Binds five named controls to fields and makes btnOk run doOk on the form's AtypeStartEdit1Action
 * when clicked. No other event is hooked.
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
	public class AtypeStartEdit1Form : Form
	{
		internal Galbenia.Windows.Controls.HiddenField typeid;
		internal Galbenia.Windows.Controls.HPanel sTypeHPanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stype;
		internal Galbenia.Windows.Controls.NumberEdit total;
		internal Galbenia.Windows.Controls.Button btnOk;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
			this.sTypeHPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("sTypeHPanel");
			this.stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			this.total = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("total");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// The cast requires this.Action to be an AtypeStartEdit1Action. Any other type throws
			// InvalidCastException, and btnOk is then left without a handler.
			AtypeStartEdit1Action action = (AtypeStartEdit1Action)this.Action;

			// Because += adds a subscription, running InitializeAction twice on the same form
			// would make doOk run twice per click.
			this.btnOk.Click += new System.EventHandler(action.doOk);
		}
	}
}
