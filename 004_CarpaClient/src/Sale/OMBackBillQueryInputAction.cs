using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Sale
{
    /// <summary>
    /// OM退货单据查询 - 条件输入: opened by the LIMIT_OMBACKBILL_QUERY menu, it opens
    /// OMBackBillQueryAction with the dates; reopened from that report (notre = 1) it only closes and
    /// the report refreshes itself with what it saved.
    /// </summary>
    public class OMBackBillQueryInputAction : ReportBasePager<OMBackBillQueryInputForm, OMBackBillQueryInputServiceProxy>
    {
        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            IHashObject data = Form.SaveData();
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(OMBackBillQueryAction)), data, Form);
        }

        public OMBackBillQueryInputAction(OMBackBillQueryInputForm form)
            : base(form)
        {
        }

        public OMBackBillQueryInputAction()
        {
        }

        protected override OMBackBillQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<OMBackBillQueryInputForm>("Sale/OMBackBillQueryInput.gaml");
        }
    }
}
