/*
 * Collects the date range for the pose balance query, starting from the month's processing date
 * and the current date. On confirm it either completes as a dialog or hands the entered values to
 * the main balance page.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;



namespace CarpaClient.QP.Pose {

	public class PoseBalanceQueryAction : PageAction<PoseBalanceQueryForm, PoseBalanceQueryServiceProxy> {
		#region IAction 成员

		public override void Initialize() {
			base.Initialize();
			this.Form.startdate.Text = SysData.MonthProcDate;
			this.Form.enddate.Text = SysData.CruDate;

		}

		public void doConfirm(Object sender, EventArgs e) {

			Carpa.Collections.IHashObject o = this.Form.SaveData();
            // When notre is 1 the form only completes with DoOk. Any other value passes the saved
            // data, together with this form, to doExecuteMdiClose for PoseBalanceMainAction.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PoseBalanceMainAction)),o,Form);
            }
		}
		#endregion

		public PoseBalanceQueryAction(PoseBalanceQueryForm form) : base(form) { }

		public PoseBalanceQueryAction() { }

		protected override PoseBalanceQueryForm CreateForm() {
			return GamlReader.LoadForm<PoseBalanceQueryForm>("QP/Pose/PoseBalanceQuery.gaml");
		}
	}

}
