using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 订单报警 - 条件输入: the order-alarm menus open it with type "sale" or "buy"; confirm opens the
    /// alarm report (J_SaleOrderAlertBaseAction) with the conditions and the type. Reopened from
    /// that report (notre = "1"), it keeps the conditions in its PageParams and closes with Ok.
    /// </summary>
    public class J_OrderAlermConditionInputAction : ReportBasePager<J_OrderAlermConditionInputForm, CarpaServer.Vch.Proxy.J_OrderAlermConditionInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.type.Value = PageParams.GetValue<string>("type", "");
            Form.PanalStype.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            data["type"] = PageParams.GetValue<string>("type", "");
            if (PageParams.GetValue<string>("notre", "") == "1")
            {
                data.CopyTo(PageParams);
                Form.DoOk();
                return;
            }
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(J_SaleOrderAlertBaseAction)), data, Form);
        }

        public J_OrderAlermConditionInputAction(J_OrderAlermConditionInputForm form)
            : base(form)
        {
        }

        public J_OrderAlermConditionInputAction()
        {
        }

        protected override J_OrderAlermConditionInputForm CreateForm()
        {
            return GamlReader.LoadForm<J_OrderAlermConditionInputForm>("Vch/J_OrderAlermConditionInput.gaml");
        }
    }
}
