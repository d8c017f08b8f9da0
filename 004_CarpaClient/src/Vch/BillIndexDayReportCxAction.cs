/*
 * Drives a paged daily bill report form backed by BillIndexDayReportCxServiceProxy. Initialize
 * hides the three cost columns behind asterisks unless the user may view cost, and sets whether
 * the yh and warehouse columns show. The other handlers pass the grid to helper travelers for
 * sorting, filtering, tooltips, row rendering and opening a bill. Re-querying goes through a modal
 * input page, and the serial-number button keeps its on/off state in the flag field between
 * clicks.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public class BillIndexDayReportCxAction : ReportBasePager<BillIndexDayReportCxForm, BillIndexDayReportCxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //无查看成本权限时不显示成本
            base.Form.grid.Columns["ncostprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            base.Form.grid.Columns["ncosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            base.Form.grid.Columns["nmaoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // The page parameter is compared as text, so only a value whose string form is exactly
            // "True" shows the column.
            base.Form.grid.Columns["yh"].IsVisible = ((PageAction)this).PageParams["yh"].ToString() == "True";
            //是否显示仓库
            base.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            //导出权限
            return Limit.LIMIT_SALE_DAYREPORT_EXPORT;
        }

        public override bool PrintLimit()
        {
            //打印权限
            return Limit.LIMIT_SALE_DAYREPORT_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doSort(object sender, EventArgs e)
        {
            // The four comma lists are parallel, so the entry at one position in each gives the
            // label, ascending key, descending key and index. For example, the second option
            // 按单据编号排序 maps to ByBillNo_a, ByBillNo_d and 1, and a new option must be added to
            // every list in step.
            string text = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            string dataValue = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
            string dataValue2 = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
            string dataValue3 = "0,1,2,3";
            string toolTip = "选中即按升序排列（缺省）";
            string sortValue = "1";
            new SortMoreNoRedTraveler(text, dataValue, dataValue2, dataValue3, toolTip, sortValue).SortReplaceField(base.Form.grid, "chvOrderBy", "asc");
        }

        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(base.Form.grid);
        }

        public void doFilter(object sender, EventArgs e)
        {
            new FilterTraveler("checke").Filter(base.Form.grid);
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // Reopens the report's input page with notre set to 1. When that page confirms, its
            // saved data decides whether the yh column shows, and it is passed with the current
            // Url to reload the report.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillIndexDayReportInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                base.Form.grid.Columns["yh"].IsVisible = data.GetValue<bool>("yh");
                base.Form.Refresh(base.Form.Url, data);
            };
        }

        /// <summary>
        /// 0 while the serial column is hidden and 1 while it is shown; doShowSerial flips it and
        /// sends it in the pager refresh data.
        /// </summary>
        private int flag = 0;
        internal void doShowSerial(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
            if (flag == 0)
            {
                // Only showing the column asks for confirmation first, and nothing changes if the
                // user declines; hiding runs straight away.
                Galbenia.Windows.Common.MessageBox.Confirm("由于序列号明细数据量很大，查询需要一定时间，是否继续？", delegate(bool result)
                {
                    if (result)
                    {
                        flag = 1;
                        base.Form.ShowSerial.Text = "隐藏序列号";
                        data["flag"] = flag;
                        //切换序列号列的显示
                        TextColumn column1 = base.Form.grid.FindColumn("Serial") as TextColumn;
                        // DesignVisible is set from the old IsVisible before IsVisible is
                        // inverted, so both end on the same new value. Because this toggles rather
                        // than sets, the column stays right only while it matches flag.
                        column1.DesignVisible = !column1.IsVisible;
                        column1.IsVisible = !column1.IsVisible;
                        base.Form.grid.Pager.Refresh(data);
                    }
                });
            }
            else
            {
                flag = 0;
                base.Form.ShowSerial.Text = "显示序列号";
                data["flag"] = flag;
                //切换序列号列的显示
                TextColumn column2 = base.Form.grid.FindColumn("Serial") as TextColumn;
                column2.DesignVisible = !column2.IsVisible;
                column2.IsVisible = !column2.IsVisible;
                base.Form.grid.Pager.Refresh(data);
            }
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public BillIndexDayReportCxAction(BillIndexDayReportCxForm form)
            : base(form)
        {
        }

        public BillIndexDayReportCxAction()
        {
        }

        protected override BillIndexDayReportCxForm CreateForm()
        {
           return GamlReader.LoadForm<BillIndexDayReportCxForm>("Vch/BillIndexDayReportCx.gaml");
        }
    }
}
