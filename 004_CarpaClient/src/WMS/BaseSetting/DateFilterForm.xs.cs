/*
 * Date-range form that stores two date editors in fields and runs doOk on its DateFilterAction
 * when OK is clicked. Unlike the BillSync form of the same name, it has no bill-type selector.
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

namespace CarpaClient.WMS.BaseSetting
{
	public class DateFilterForm : Form
	{

		internal Galbenia.Windows.Controls.DateEdit startDate;
		internal Galbenia.Windows.Controls.DateEdit endDate;
		internal Galbenia.Windows.Controls.Button btnOk;

		protected override void InitializeAction()
		{
			this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
			this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// Both date fields are assigned before doOk is attached, so that handler can never
			// fire while they are still unset.
			DateFilterAction strongAction = (DateFilterAction)this.Action;
			this.btnOk.Click += strongAction.doOk;
		}
	}
}
