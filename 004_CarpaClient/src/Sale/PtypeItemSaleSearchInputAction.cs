/*
 * Collects the criteria for the item sales search and either opens the result page or, when
 * reopened from an existing list, just closes so that the caller can reload. It defaults the date
 * range, can store the input as the default scheme, and fills the bill-type selector with the bill
 * codes and names allowed for this search. The list depends on whether combination products are
 * enabled.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Sale.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Sale
{
    public class PtypeItemSaleSearchInputAction : ReportBasePager<PtypeItemSaleSearchInputForm, PtypeItemSaleSearchInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            #region 初始化表头界面
            // Defaults the range to run from the first day of the current month to today. The
            // stype panel is shown only when SysData.IfSType is set.
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            #endregion
        }
        /// <summary>
        /// 按钮触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            //记录取数方案
            if (UserConfig.saveinput)
            {
                // Stores the entered criteria as the default scheme when the user has chosen to
                // keep input.
                schemeEvent.DefaultSchemeRegClick(true);
            }

            #region 传递页面参数
            IHashObject param = Form.SaveData(false, true);

            PageAction action = new PtypeItemSaleSearchAction();

            // With notre 1, the dialog was opened by a list that is already showing, so it only
            // closes with Ok and the caller's Ok handler does the reload. Otherwise it first opens
            // the search result page in the MDI area.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                action.PageParams = param;
                action.PageParams["usercode"] = "%";
                action.PageParams["fullname"] = "%";
                action.PageParams["itemname"] = "%";

                Form.DoOk();
            }
            else
            {
                action.PageParams = param;
                //跳转至指定界面
                action.ExecuteMDI();

                Form.DoOk();
            }
            #endregion
        }
        public void doBillSelect(object sender, EventArgs e)
        {
            // Codes and names run in the same order, so the n-th code pairs with the n-th name.
            // That gives 6 pairs normally and 8 when combination products are enabled. The current
            // billType is passed on so the BillConfig selector can show the existing choice.
            string FBilllistNumber = (SysData.Iscombinationproduct) ? "11,45,305,141,160,215,12,46" : "11,45,305,141,160,215";
            string FBillName = (SysData.Iscombinationproduct) ? "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单,组合品销售出库单,组合品销售退货单" : "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";

            IHashObject Info = Form.SaveData();
            string gridSelectedBillType = Info.GetValue<string>("billType");
            SelectorEdit selector = (SelectorEdit)sender;
            selector.SelectorPageParams["billType"] = FBilllistNumber;
            selector.SelectorPageParams["billName"] = FBillName;
            selector.SelectorPageParams["selectBillType"] = gridSelectedBillType;
            selector.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public PtypeItemSaleSearchInputAction(PtypeItemSaleSearchInputForm form)
            : base(form)
        {
        }
        public PtypeItemSaleSearchInputAction()
        {

        }

        protected override PtypeItemSaleSearchInputForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeItemSaleSearchInputForm>("Sale/PtypeItemSaleSearchInput.gaml");
        }
    }
}
