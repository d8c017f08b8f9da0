using System;
using CarpaServer.Teller.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Teller
{
    /// <summary>
    /// 现金日报查询条件: the menu opens it modally; OK keeps the query in QueryData and either
    /// returns it to the report that asked for it (page parameter "notre" 1) or opens the report.
    /// </summary>
    public class TEMoneyDailyReportInputAction : ReportBasePager<TEMoneyDailyReportInputForm, TEMoneyDailyReportServiceProxy>
    {
        public IHashObject QueryData { get; set; }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            this.QueryData = data;
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(TEMoneyDailyReportAction)), data, Form);
            }
        }

        public TEMoneyDailyReportInputAction(TEMoneyDailyReportInputForm form) : base(form)
        {
        }

        public TEMoneyDailyReportInputAction()
        {
        }

        protected override TEMoneyDailyReportInputForm CreateForm()
        {
            return GamlReader.LoadForm<TEMoneyDailyReportInputForm>("Teller/TEMoneyDailyReportInput.gaml");
        }
    }
}
