using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Sale.Proxy;

namespace CarpaClient.Sale
{
    /// <summary>
    /// 未完成订单查询: the condition dialog of the sale orders not completed (menu
    /// LIMIT_NOTCOMPLETE_ORDER_QUERY), the sale twin of BuyOrderNotCompleteQueryInputAction; its
    /// Ok opens SaleOrderNotCompleteDetailAction with the conditions.
    /// </summary>
    public class SaleOrderNotCompleteQueryAction : ReportBasePager<SaleOrderNotCompleteQueryForm, SaleOrderNotCompleteQueryServiceProxy>
    {
        public SaleOrderNotCompleteQueryAction(SaleOrderNotCompleteQueryForm form)
            : base(form)
        {
        }

        public SaleOrderNotCompleteQueryAction()
        {
        }

        protected override SaleOrderNotCompleteQueryForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleOrderNotCompleteQueryForm>("Sale/SaleOrderNotCompleteQuery.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject inputParams = Form.SaveData(false, true);
            if (UserConfig.saveinput)
            { schemeEvent.DefaultSchemeRegClick(true); }
            // notre = 1: the caller reads the conditions itself (the server sets 0 when none is sent).
            if (PageParams.GetValue<int>("notre") == 1)
                this.Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(SelneFen.Sale.SaleOrderNotCompleteDetailAction)), inputParams, this.Form);
        }
    }
}
