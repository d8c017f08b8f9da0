/*
 * Presents a paged stock-status detail report whose grid configuration depends on how the page was
 * opened. Initialize hides the stype column when the system has that feature off, and doLoading
 * picks grid.ConfigID from the isparent page parameter. Sorting, opening a row's bill in audit
 * mode, row tooltips and row rendering are each handed to a traveler helper created fresh for
 * every event.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Service;
using CarpaServer.Repair.Proxy;
using CarpaClient.Plug;
using CarpaClient.Service;

namespace CarpaClient.Repair
{
    public class WxStockStatusDetailAction : ReportBasePager<WxStockStatusDetailForm, WxStockStatusDetailServiceProxy>
    {
        public WxStockStatusDetailAction(WxStockStatusDetailForm form)
            : base(form)
        {
        }

        public WxStockStatusDetailAction()
        {
        }

        protected override WxStockStatusDetailForm CreateForm()
        {
            return GamlReader.LoadForm<WxStockStatusDetailForm>("Repair/WxStockStatusDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            StypeIsVisible();
        }
        //打印权限控制
        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_GOOSSTOCKS_QUERY_PRINT;
        }
        //导出权限控制
        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT;
        }
        //辅助属性
        private void StypeIsVisible()
        {
            // Hides the column only when SysData.IfSType is false; with it on, the column keeps
            // whatever visibility the form defined.
            if (!CarpaClient.SysData.IfSType)
                ((this.Form.grid) as DataGrid).FindColumn("stypeid").IsVisible = false;
        }

        #region 排序
        public void doSort(Object sender, EventArgs e)
        {
            // The comma lists are matched by position: the first label pairs with ByDate_a,
            // ByDate_d and value 0, and the last with ByBillID_a, ByBillID_d and value 3.
            string label = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            string name = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
            string name2 = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
            string value = "0,1,2,3";
            string tip = "选中即按升序排列";
            string value2 = "1";
            string label2 = "显示红冲单据";
            string value3 = "0";
            SortMoreTraveler traveler = new SortMoreTraveler(label, name, name2, value, tip, value2, label2, value3);
            traveler.Sort(this.Form.grid);
            return;

        }
        #endregion

        #region 显示单据

        public void doShowBill(Object sender, EventArgs e)
        {
            ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            traveler.ShowBill(this.Form.grid, 0);
        }
        #endregion

        #region GRID解析
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {

            SetTipDetailTraveler traveler = new SetTipDetailTraveler();
            traveler.Set(sender, e);

        }
        #endregion


        #region 行渲染
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            ShowRowRenderingTraveler traveler = new ShowRowRenderingTraveler();
            traveler.ShowRowRendering(sender, e);
        }
        #endregion

        public void doLoading(object sender, EventArgs e)
        {
            int configid = 0;
            // Three outcomes: isparent absent gives 0, present and true gives 1, present and false
            // gives 2; the value is cast to bool, so it must be stored as one.
            if (this.PageParams.ContainsKey("isparent") && (bool)this.PageParams["isparent"])
            {
                configid = 1;
            }
            else if (this.PageParams.ContainsKey("isparent"))
                configid = 2;

            this.Form.grid.ConfigID = configid;


        }

    }
}
