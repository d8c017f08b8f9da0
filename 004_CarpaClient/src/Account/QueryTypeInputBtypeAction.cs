/*
 * Handles the query dialog for the BtypeAnalyseQueryListBaseAction page. It defaults the end date,
 * requires both dates on confirm, and then either closes as a dialog or opens the result page with
 * the saved form data.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaServer.Account;
using CarpaServer.Account.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account
{
	public class QueryTypeInputBtypeAction : ReportBasePager<QueryTypeInputBtypeForm, QueryTypeInputBtypeServiceProxy>
    {
        /// <summary>
        /// The stype field is shown only when SysData.IfSType is true. The end date defaults to
        /// SysData.CruDate, while the start date is left to the user.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.stype.IsVisible= SysData.IfSType;
            Form.EndDate.Value = SysData.CruDate;
        }
        /// <summary>
        /// A missing date shows a message, focuses the empty input and stops. A "notre" parameter
        /// of 1 finishes with Form.DoOk; otherwise the saved data opens the result page via
        /// ExecuteMDI and this form closes.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            if (Form.StartDate.Value == null)
            {
                MessageBox.Show("无效日期！");
                Form.StartDate.Focus();
                return;
            }
            if (Form.EndDate.Value == null)
            {
                MessageBox.Show("无效日期！");
                Form.EndDate.Focus();
                return;
            }
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(BtypeAnalyseQueryListBaseAction));
                action.PageParams = data;
                action.ExecuteMDI();
                Form.Close();
            }
        }

        public QueryTypeInputBtypeAction(QueryTypeInputBtypeForm form) : base(form) { }
        public QueryTypeInputBtypeAction() { }

		protected override QueryTypeInputBtypeForm CreateForm()
		{
			return GamlReader.LoadForm<QueryTypeInputBtypeForm>("Account/QueryTypeInputBtype.gaml");
		}

	}
}
