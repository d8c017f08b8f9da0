/*
 * Looks up the query form's named controls into internal fields and routes two events to
 * InnerArHistoryQueryInputAction: the form's Loaded goes to doClearDstype and the button's Click
 * goes to doConfirm.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
	public class InnerArHistoryQueryInputForm : Form
	{
		internal Label lblTitle;
		internal DateEdit enddate;
		internal XWSelectorEdit stypeFullName;
		internal HPanel stypePanel;
		internal XWSelectorEdit dstypeFullName;

		protected override void InitializeAction()
		{
            lblTitle = GetControl<Label>("lblTitle");
            enddate = GetControl<DateEdit>("enddate");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            stypePanel = GetControl<HPanel>("stypePanel");
            dstypeFullName = GetControl<XWSelectorEdit>("dstypeFullName");
            // Kept as a local because the button is needed only to attach doConfirm below.
            Button __button1 = GetControl<Button>("__button1");
			InnerArHistoryQueryInputAction __action = (InnerArHistoryQueryInputAction)Action;
			this.Loaded += __action.doClearDstype;
			__button1.Click += __action.doConfirm;
		}
	}
}
