using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;

namespace SelneFen.Vch
{
    /// <summary>
    /// 订单查询 - 条件输入: the order-search menus open it with type "sale", "buy" or "yapisale" (the
    /// server's J_OrderVchConditionInputService titles it 销售/采购订单查询); confirm opens the order
    /// search page (~/Vch/J_SearchOrderBillBase.gaml, whose SearchOrderDataSource runs
    /// Gp_SearchOrderBill) with the conditions, as the sale bill's order query does. Reopened from
    /// that page (notre = "1"), it keeps the conditions in its PageParams and closes with Ok.
    /// </summary>
    public class J_OrderVchConditionInputAction : ReportBasePager<J_OrderVchConditionInputForm, CarpaServer.Vch.Proxy.J_OrderVchConditionInputServiceProxy>
    {
        public override void Initialize()
        {
            this.inputtype = PageParams.GetValue<string>("type", string.Empty);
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
            // Gp_SearchOrderBill reads the two sort keys; no file states a sort, so none is added.
            data["sortfield"] = data.GetValue<string>("sortfield", "");
            data["sorttype"] = data.GetValue<string>("sorttype", "");
            if (PageParams.GetValue<string>("notre", "") == "1")
            {
                data.CopyTo(PageParams);
                Form.DoOk();
                return;
            }
            PageManager.ShowPage("~/Vch/J_SearchOrderBillBase.gaml", data);
            Form.Close();
        }

        public J_OrderVchConditionInputAction(J_OrderVchConditionInputForm form)
            : base(form)
        {
        }

        public J_OrderVchConditionInputAction()
        {
        }

        protected override J_OrderVchConditionInputForm CreateForm()
        {
            return GamlReader.LoadForm<J_OrderVchConditionInputForm>("Vch/J_OrderVchConditionInput.gaml");
        }
    }
}
