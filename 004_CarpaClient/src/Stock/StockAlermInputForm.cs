/*
 * Binds three radio buttons and a confirm button to fields and sends the confirm click to
 * StockAlermInputAction.doConfirm. This method attaches nothing to the radio buttons.
 */
namespace CarpaClient.Stock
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


	public class StockAlermInputForm : global::Galbenia.Windows.Controls.Form
	{
		internal global::Galbenia.Windows.Controls.RadioButton rad1;
		internal global::Galbenia.Windows.Controls.RadioButton rad2;
		internal global::Galbenia.Windows.Controls.RadioButton rad3;
		internal global::Galbenia.Windows.Controls.Button btnOk;

		[global::System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.rad1 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad1");
			this.rad2 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad2");
			this.rad3 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad3");
			this.btnOk = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
			StockAlermInputAction act = (StockAlermInputAction)base.Action;
			// btnOk must already be looked up at this point. Subscribing through a null field
			// would throw NullReferenceException.
			btnOk.Click += act.doConfirm;
		}
	}
}
