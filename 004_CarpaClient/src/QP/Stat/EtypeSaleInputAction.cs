using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 销售业绩统计查询条件（菜单 LIMIT_EMPLOYEE_SALE_REVIEW、EtypeSaleReviewAction 的“查询”打开），
    /// 确定后打开 EtypeSaleReviewAction。可选的单据类型是服务器给出的默认条件（obj）中的全部类型。
    /// </summary>
    public class EtypeSaleInputAction : ReportBasePager<EtypeSaleInputForm, EtypeSaleInputServiceProxy>
    {
        private string billTypes = string.Empty;
        private string billNames = string.Empty;

        public override void Initialize()
        {
            base.Initialize();
            IHashObject obj = ServerContext["obj"] as IHashObject;
            if (obj != null)
            {
                billTypes = obj.GetValue<string>("billtype", string.Empty);
                billNames = obj.GetValue<string>("billtypename", string.Empty);
            }
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doBillSelect(object sender, EventArgs e)
        {
            SelectorEdit selector = (SelectorEdit)sender;
            selector.SelectorPageParams["billType"] = billTypes;
            selector.SelectorPageParams["billName"] = billNames;
            selector.SelectorPageParams["selectBillType"] = Form.SaveData().GetValue<string>("billtype");
            selector.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(EtypeSaleReviewAction)), data, Form);
            }
        }

        public EtypeSaleInputAction(EtypeSaleInputForm form)
            : base(form)
        {
        }

        public EtypeSaleInputAction()
        {
        }

        protected override EtypeSaleInputForm CreateForm()
        {
            return GamlReader.LoadForm<EtypeSaleInputForm>("QP/Stat/EtypeSaleInput.gaml");
        }
    }
}
