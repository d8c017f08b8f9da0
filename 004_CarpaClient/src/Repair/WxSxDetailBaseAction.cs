/*
 * Drives a paged grid of documents. Initialization hides the series column when series are
 * switched off. Handlers show a tooltip for the row under the mouse, open the selected row's
 * document in audit mode and re-sort the grid by date, code, type or posting order. Export and
 * print follow their matching permission flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using Galbenia.Windows.Gaml;

using CarpaClient.Plug;

using CarpaServer.Stock.Proxy;
using CarpaServer.Repair.Proxy;

namespace CarpaClient.Repair
{
    public class WxSxDetailBaseAction : ReportBasePager<WxSxDetailBaseForm, WxSxDetailBaseServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            StypeIsVisible();
        }
        //导出权限相关
        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_SEND_QUERY_EXPORT;
        }
        //打印权限相关
        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_SEND_QUERY_PRINT;
        }
        /// <summary>
        /// 判断是否显示系列
        /// </summary>
        private void StypeIsVisible()
        {
            // With series disabled, the stypeid column is hidden; it is not removed from the grid.
            if (!SysData.IfSType)
                this.Form.grid.FindColumn("stypeid").IsVisible = false;
        }
        #endregion

        #region 事件
        //行进入
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        //显示单据
        public void doShowBill(object sender, EventArgs e)
        {
            var row = this.Form.grid.SelectedRowData;
            // With no selected row there is no document to open, so the handler returns without
            // doing anything.
            if (row == null) return;

            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        //排序
        public void doOrder(object sender, EventArgs e)
        {
            // The keys, fields and values lists line up by position. The first option sorts on
            // billdate with value 0, and the last sorts on id with value 3. DefaultKeys "1"
            // matches value 1, the bill-code option.
            string keys = "按单据日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            string fields = "billdate,billcode,billtype,id";
            string values = "0,1,2,3";
            string tip = "选中即按升序排列（缺省）";
            string DefaultKeys = "1";

            new SortNormalTraveler(keys, fields, values, tip, DefaultKeys).Sort(this.Form.grid);
        }
        #endregion


        #region 构造函数
        public WxSxDetailBaseAction(WxSxDetailBaseForm form)
            : base(form)
        {

        }
        public WxSxDetailBaseAction()
        {

        }
        protected override WxSxDetailBaseForm CreateForm()
        {
            return GamlReader.LoadForm<WxSxDetailBaseForm>("Repair/WxSxDetailBase.gaml");
        }
        #endregion
    }
}
