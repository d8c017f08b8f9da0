using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 采购申请生成采购订单 - 条件输入: opened by the LIMIT_BUYREQUESTBILL_REQUESTBILL menu, it opens
    /// BuyRequestProduceBillAction with the dates, branch, bill code and audit state; reopened from
    /// that screen (notre = 1) it only closes and the screen reloads with what it saved.
    /// </summary>
    public class BuyRequestProduceBillInputAction : ReportBasePager<BuyRequestProduceBillInputForm, BuyRequestProduceBillInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hsData = Form.SaveData(false, true);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BuyRequestProduceBillAction)), hsData, Form);
        }

        public BuyRequestProduceBillInputAction(BuyRequestProduceBillInputForm form)
            : base(form)
        {
        }

        public BuyRequestProduceBillInputAction()
        {
        }

        protected override BuyRequestProduceBillInputForm CreateForm()
        {
            return GamlReader.LoadForm<BuyRequestProduceBillInputForm>("Buy/BuyRequestProduceBillInput.gaml");
        }
    }
}
