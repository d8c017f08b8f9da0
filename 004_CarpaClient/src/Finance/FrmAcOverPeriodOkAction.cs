/*
 * Confirms opening the books for the current accounting period. The labels show the year and
 * period read from SysData, and OK and Cancel close the dialog with that result. The set-period
 * button opens the period configuration page, and the labels are read again once that page closes.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using Galbenia.Windows;
using CarpaServer.Finance.Proxy;
namespace CarpaClient.Finance
{
	public class FrmAcOverPeriodOkAction : PageAction<FrmAcOverPeriodOkForm, FrmAcOverPeriodOkServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			UpdataLable();
            // The set-period button is hidden when the check on permission 1402 with OtherLimit1
            // and a last argument of 0 fails.
            if (!LimitUtils.Limit(1402,
                    OperatorLimit.OtherLimit1, 0))
			{
				Form.btnSetPeriod.IsVisible = false;
			}
		}

		private void UpdataLable()
		{
			string sAcYearPeriod = SysData.GetSysData("AcYearPeriod").ToString();
			string sAcPeriod = SysData.GetSysData("IniAcPeriod").ToString();
			Form.lblMsg1.Label = "当前会计期间是" + sAcYearPeriod + "年"
				+ sAcPeriod + "月，您不能录入" + sAcPeriod + "月以前的数据。";
			Form.lblMsg2.Label = "如果开账期间不对，请到[会计期间设置]中修改，确定开账吗？";
		}


		internal void DoOK(object sender, EventArgs e)
		{
			Form.DoOk();
		}

		internal void DoCancel(object sender, EventArgs e)
		{
			Form.DoCancel();
		}

		internal void DoSetPeriod(object sender, EventArgs e)
		{
            // Does nothing when SysData.FINANCE is false, then repeats the 1402 permission check
            // with 1 as the last argument before opening the config page.
            if (SysData.FINANCE == false) return;
			//判断权限
            UIUtils.CheckError(!LimitUtils.Limit(1402,
                    OperatorLimit.OtherLimit1, 1));
			FPeriodConfigAction modifyAction = new FPeriodConfigAction();
			modifyAction.ExecuteModal();
			// The labels are rebuilt when the config form closes, so a changed period shows in the
			// message.
			modifyAction.Form.Closed += delegate(object send, EventArgs arg)
			{
				UpdataLable();
			};
		}

		public FrmAcOverPeriodOkAction(FrmAcOverPeriodOkForm form) : base(form) { }
		public FrmAcOverPeriodOkAction() { }

		protected override FrmAcOverPeriodOkForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<FrmAcOverPeriodOkForm>("Finance/FrmAcOverPeriodOk.gaml");
		}
	}
}
