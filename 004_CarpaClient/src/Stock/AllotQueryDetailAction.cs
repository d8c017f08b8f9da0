/*
 * Sets up the paged allot query detail report. Initialize turns on detail and index display,
 * copies the date range from page parameters, masks cost columns for users without the cost-price
 * permission and hides the branch column when branches are off. The other members supply the
 * export and print permissions and the unit-conversion settings, and handle sorting, opening the
 * selected bill and row tooltips. CreateForm loads the form definition.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows;

namespace CarpaClient.Stock
{
    public class AllotQueryDetailAction : ReportBasePager<AllotQueryDetailForm, AllotQueryDetailServiceProxy>
    {
        #region Load事件

        public override void Initialize()
        {
            // Set before base.Initialize so they are already in place when it runs.
            CsShowDetail = true;
            CsShowIndex = true;

            base.Initialize();

            //开始和结束日期都没有控件
            base.Form.startTime.Text = PageParams["startdate"].ToString();
            // The caller must put both startdate and enddate into PageParams, because each value
            // is read and converted to text directly.
            base.Form.endTime.Text = PageParams["enddate"].ToString();

            // Without LIMIT_CHECKCOSTPRICE the cost values show as ****; an empty ReplaceText
            // shows the real values.
            base.Form.grid.FindColumn("costtotal").ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            base.Form.grid.FindColumn("costprice").ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            StypeIsVisible();

        }
        #endregion

        #region 自定义事件
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_ALLOT_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_ALLOT_QUERY_PRINT;
        }
        /// <summary>
        /// 分支机构可见性设置
        /// </summary>
        private void StypeIsVisible()
        {
            if (!CarpaClient.SysData.IfSType)
                base.Form.grid.FindColumn("stypeid").IsVisible = false;
        }
        public override void setUnitsProperty()
        {
            // Names the unit drop-down, the grid, the quantity column and the product key column
            // that the base class uses for unit conversion, with stock units as the default.
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.stockunitrate;
            xwGridName = "grid";
            StrChuColumsNames = "qty";
            StrTypeName = "ptypeid";
        }
        public void doSort(object sender, EventArgs e)
        {
            // The label, field and index lists run in parallel, so the n-th label sorts by the
            // n-th field. A defaultvalue of 0 preselects billdate.
            string text = "按单据日期,按单据编号,按经手人,按商品编号,按商品名称,按调拨数量,按调拨成本,按调拨单价,按调出仓库,按调入仓库";
            string value = "billdate,billcode,etypeid,pusercode,pfullname,qty,costtotal,costprice,ktypeid,ktypeid1";
            string koord = "0,1,2,3,4,5,6,7,8,9";
            string notes = "选中即按升序排列（缺省按降序排列）";
            string defaultvalue = "0";
            var traveler = new SortNormalTraveler(text, value, koord, notes, defaultvalue);
            traveler.Sort(base.Form.grid);
        }
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill behind the selected grid row in AuditBill mode.
            var traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            traveler.ShowBill(base.Form.grid, 0);

        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            var traveler = new SetTipDetailTraveler();
            traveler.Set(sender, e);

        }
        #endregion
        public AllotQueryDetailAction(AllotQueryDetailForm form) : base(form)
        {}
        public AllotQueryDetailAction()
        {}

        protected override AllotQueryDetailForm CreateForm()
        {
            return GamlReader.LoadForm<AllotQueryDetailForm>("Stock/AllotQueryDetail.gaml");
        }
    }
}
