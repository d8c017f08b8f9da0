/*
 * Bill filter form with a start date, an end date, a bill-type SelectorEdit and an OK button, all
 * driven by a DateFilterAction. The selector's ButtonClick and SelectorSelected events go to
 * doBillSelect and doBillSelectSelected, and OK runs doOk.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.WMS.BillSync
{
	public class DateFilterForm : Form
	{

		internal Galbenia.Windows.Controls.DateEdit startDate;
		internal Galbenia.Windows.Controls.DateEdit endDate;
		internal Galbenia.Windows.Controls.SelectorEdit sbillType;
		internal Galbenia.Windows.Controls.Button btnOk;

		protected override void InitializeAction()
		{
			this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
			this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
			// sbillType must be assigned before the two subscriptions below, because each +=
			// dereferences it.
			this.sbillType = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("sbillType");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			DateFilterAction strongAction = (DateFilterAction)this.Action;
			// The selector's two events go to two distinct handlers, so a button press and a
			// selection each run their own code.
			this.sbillType.ButtonClick += strongAction.doBillSelect;
			this.sbillType.SelectorSelected += strongAction.doBillSelectSelected;
			this.btnOk.Click += strongAction.doOk;
		}
	}
}
