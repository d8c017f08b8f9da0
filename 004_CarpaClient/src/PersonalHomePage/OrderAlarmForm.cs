/*
 * Connects an order alarm panel to OrderAlarmAction. The alarm type list, the day count and three
 * alarm buttons are looked up by name and each gets its own handler, while orderGrid is looked up
 * with none.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.PersonalHomePage
{
	public class OrderAlarmForm : Form
	{
		internal RadioButtonList alermType;
		internal NumberEdit alermDay;
		internal Button DelayAlert;
		internal Button CancelAlert;
		internal Button ResetAlert;
		internal XWGrid orderGrid;

		#region ctor & load event

		protected override void InitializeAction()
		{
			this.alermType = this.GetControl<RadioButtonList>("alermType");
			this.alermDay = this.GetControl<NumberEdit>("alermDay");
			this.DelayAlert = this.GetControl<Button>("DelayAlert");
			this.CancelAlert = this.GetControl<Button>("CancelAlert");
			this.ResetAlert = this.GetControl<Button>("ResetAlert");
			this.orderGrid = this.GetControl<XWGrid>("orderGrid");

            this.alermType.Change += new EventHandler(((OrderAlarmAction)this.Action).DoOrderChange);
            // alermDay reacts only to the Enter key, not to Change, so a typed day count reaches
            // DoAlermDayEnterPress only when Enter is pressed.
            this.alermDay.EnterPress += new EventHandler<EnterPressEventArgs>(((OrderAlarmAction)this.Action).DoAlermDayEnterPress);
            this.DelayAlert.Click += new EventHandler(((OrderAlarmAction)this.Action).DoDelayAlert);
            this.CancelAlert.Click += new EventHandler(((OrderAlarmAction)this.Action).doCancelAlert);
            this.ResetAlert.Click += new EventHandler(((OrderAlarmAction)this.Action).doResetAlert);
		}
		#endregion


	}
}
