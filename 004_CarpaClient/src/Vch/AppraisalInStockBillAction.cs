// written after BuyBillAction: the action that AppraisalInStockBillForm wires and that stands in no file
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 暂估入库单 (page ~/Vch/AppraisalInStockBill.gaml)
    /// </summary>
    public class AppraisalInStockBillAction : GoodsBillAction<AppraisalInStockBillForm, AppraisalInStockBillServiceProxy>
    {
        public AppraisalInStockBillAction(AppraisalInStockBillForm form)
            : base(form)
        {
        }

        public AppraisalInStockBillAction()
        {
        }

        protected override AppraisalInStockBillForm CreateForm()
        {
            return GamlReader.LoadForm<AppraisalInStockBillForm>("Vch/AppraisalInStockBill.gaml");
        }

        /// <summary>
        /// 页面加载后 (BuyBillAction's NavLoadOrderBill): the order picker opens at once when the
        /// page is opened for it (imgCommand 1), an opening bill opened to import (dr) imports, and
        /// the server is told the page is loaded.
        /// </summary>
        public void NavLoadOrderBill(object sender, EventArgs e)
        {
            if (PageParams.GetValue<string>("imgCommand", string.Empty) == "1")
                Form.LoadOrder.DoClick();
            if (PageParams.GetValue<string>("isini", string.Empty) == "1" && PageParams.ContainsKey("dr"))
                ImportData(sender, e);
            Service.getLoadedData(delegate { });
        }

        public void doBuyKtypeChange(object sender, EventArgs e)
        {
            BackKtypeChange(sender, e, Service.GetKtypeInfo);
        }

        /// <summary>载入采购订单 (BuyBillAction's doLoadOrder, order type 301).</summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            LoadOrders("301", Service.LoadOrderBill);
        }

        /// <summary>载入询价单 (BuyBillAction's doLoadAskBill: the price query bills, type 185).</summary>
        public void doLoadAskBill(object sender, EventArgs e)
        {
            IHashObject bill = Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.SelectDraftBillNewAction));
            action.PageParams["billType"] = 185;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["billcount"] = ((System.Collections.IList)bill["details"]).Count;
            action.PageParams["dealbtypeid"] = Form.Btype.Value;
            action.PageParams["ktypeid"] = Form.Stock.Value;
            action.PageParams["etypeid"] = Form.Employee.Value;
            action.PageParams["dtypeid"] = Form.Department.Value;
            action.PageParams["pagebilltype"] = Form.BillType.Value;
            action.ExecuteModal();
            action.Form.Ok += delegate { AppendPickedRows(bill, action.Form.SaveData()); };
        }

        /// <summary>导入 through the appraisal bill's import template (DraftBillCxAction's, bill type 400).</summary>
        public void doImport(object sender, EventArgs e)
        {
            ImportTemplateRows("暂估入库单导入模板.xml");
        }

        /// <summary>期初未结算暂估入库单导入 (BuyBillAction's ImportData).</summary>
        public void ImportData(object sender, EventArgs e)
        {
            SendImportTemplate(Service.IfValidateAccount(), "期初未结算暂估入库单导入模板.xml");
        }
    }
}
