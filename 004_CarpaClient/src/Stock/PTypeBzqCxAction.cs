/*
 * Runs the product validity-period query report and opens the related pages from it. Initialize
 * masks price and total for users without the cost-price permission, and hides both columns
 * entirely when SysData.Costing is 0. doInput opens the entry page as a modal window, doShowPc
 * opens the batch tracking page for the selected row, and doSort offers four sort orders.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    public class PTypeBzqCxAction : ReportBasePager<PTypeBzqCxForm, PTypeBzqCxServiceProxy>
    {
        #region Load事件

        public override void Initialize()
        {
            base.Initialize();
            base.Form.grid.FindColumn("price").ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            base.Form.grid.FindColumn("total").ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            
            int costing = CarpaClient.SysData.Costing;

            // When Costing is 0 the columns are hidden outright, regardless of the masking above.
            if (costing == 0)
            {
                base.Form.grid.FindColumn("price").IsVisible = false;
                base.Form.grid.FindColumn("total").IsVisible = false;
            }
        }
        #endregion

        #region 自定义事件
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_GOODSVALIDDATE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_GOODSVALIDDATE_QUERY_PRINT;
        }
        public void doInput(object sender, EventArgs e)
        {
            PageAction jumpPageAction = ObjectFactory.Create<PageAction>(typeof(PTypeBzqInputAction));
            jumpPageAction.ExecuteModal();
        }
        public void doShowPc(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // The handler does nothing when no row is selected.
            if (row == null)
                return;

            PageAction jumpPageAction = ObjectFactory.Create<PageAction>(typeof(PTypeBzqCxPcGzAction));
            
            // Keys are renamed for the target page: typeid becomes ptypeid and goodsnumber becomes
            // pc. The ntype and ts values come from this page's own parameters and are passed on
            // as nType and TS.
            jumpPageAction.PageParams["ptypeid"] = row["typeid"];
            jumpPageAction.PageParams["ktypeid"] = row["ktypeid"];
            jumpPageAction.PageParams["pc"] = row["goodsnumber"];
            jumpPageAction.PageParams["nType"] = PageParams["ntype"];
            jumpPageAction.PageParams["TS"] = PageParams["ts"];

            //显示跟踪时带上生产和有效日期
            jumpPageAction.PageParams["producedate"] = row["producedate"];
            jumpPageAction.PageParams["validdate"] = row["validdate"];


            jumpPageAction.ExecuteModal();
        }

        public void doSort(object sender, EventArgs e)
        {
            string text = "按商品编号排序,按生产日期排序,按仓库名称排序,按效期至排序";
            // Labels and fields are parallel lists, and a defaultvalue of 0 selects the first
            // pair, b.usercode.
            string value = "b.usercode,b.producedate,b.kfullname,validdate";
            string koord = "0,1,2,3";
            string notes = "选中即按升序排列（缺省按降序排列）";
            string defaultvalue = "0";
            var traveler = new SortNormalTraveler(text, value, koord, notes, defaultvalue);
            traveler.Sort(base.Form.grid);
        }
        #endregion

        public PTypeBzqCxAction(PTypeBzqCxForm form) : base(form)
        {}
        public PTypeBzqCxAction()
        {}

        protected override PTypeBzqCxForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeBzqCxForm>("Stock/PTypeBzqCx.gaml");
        }
    }
}
