/*
 * Runs the filter form for the borrow and lend history. Initialize shows the branch panel only
 * when SysData.IfSType is set. doConfirm can save the input as the default scheme, then reads the
 * form's values. It either closes the dialog with OK or opens the bill detail page with those
 * values.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


using CarpaClient.Plug;
using Carpa.Collections;

using CarpaServer.Base.Proxy;
using CarpaClient.Common;

namespace CarpaClient.LendBorrow
{
	public class BorrowLendHistoryFilterAction : ReportBasePager<BorrowLendHistoryFilterForm, CarpaServer.LendBorrow.Proxy.BorrowLendHistoryFilterServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
		}
        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            IHashObject data = this.Form.SaveData();
            // Sets the three fullname keys to an empty string when they are missing, so the detail
            // page always gets a string value for each.
            data["efullname"] = data.GetValue<string>("efullname", "");
            data["bfullname"] = data.GetValue<string>("bfullname", "");
            data["kfullname"] = data.GetValue<string>("kfullname", "");
            // With notre equal to 1, the dialog closes with OK and the caller reads the values.
            // Otherwise the collected data and this form go to doExecuteMdiClose together with a
            // new BorrowLendBillDetailAction.
            if (PageParams.GetValue<int>("notre") == 1)//不刷新而返回，借出借进明细账的本方向
            {
                Form.DoOk();
            }
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BorrowLendBillDetailAction)), data, Form);
        }

        public BorrowLendHistoryFilterAction(BorrowLendHistoryFilterForm form) : base(form)
        {
        }

        public BorrowLendHistoryFilterAction()
        {
        }

        protected override BorrowLendHistoryFilterForm CreateForm()
        {
            return GamlReader.LoadForm<BorrowLendHistoryFilterForm>("LendBorrow/BorrowLendHistoryFilter.gaml");
        }
	}
	
}
