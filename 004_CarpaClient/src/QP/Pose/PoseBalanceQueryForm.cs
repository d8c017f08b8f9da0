/*
 * Binds a query form with start and end date editors, a selector and one unnamed confirm button,
 * whose Click is the only event routed to the action object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Pose
{
    // 表单类：PoseBalanceQuery
	public class PoseBalanceQueryForm : Form
	{
        internal global::Galbenia.Windows.Controls.DateEdit startdate;

        internal global::Galbenia.Windows.Controls.DateEdit enddate;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;

        protected override void InitializeAction()
        {
			this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			// The confirm button is kept only as a local, because once its handler is attached
			// this class makes no further use of it.
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            PoseBalanceQueryAction action = (PoseBalanceQueryAction)this.Action;
            btn__button1.Click += action.doConfirm;
        }
	}
}
