/*
 * Binds the controls of the WMS bill download page and routes their events to
 * WmsBillDownloadAction. The query inputs get fields only: start and end dates and times, WMS bill
 * code, and the bill type, new-bill and state dropdowns, along with the SType and DefualtEtype
 * selectors. The buttons, the grid and its multi-select column get handlers for query, batch
 * delete, download, create and view.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using CarpaClient.Controls;

namespace CarpaClient.WMS.BillSync
{
    public class WmsBillDownloadForm : Galbenia.Windows.Controls.Form
    {
        #region 代码生成内容

        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.TimeEdit starttime;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.TimeEdit endtime;
        internal Galbenia.Windows.Controls.TextEdit wmsbillcode;
        internal Galbenia.Windows.Controls.DropDownEdit ddlBillType;
        internal Galbenia.Windows.Controls.DropDownEdit ddlCreatenewBill;
        internal Galbenia.Windows.Controls.DropDownEdit ddlBillState;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.ReportAction voucher;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnBatchDelBill;
        internal Galbenia.Windows.Controls.Button btnDownloadBill;
        internal Galbenia.Windows.Controls.XWSelectorEdit SType;
        internal Galbenia.Windows.Controls.XWSelectorEdit DefualtEtype;
        internal Galbenia.Windows.Controls.Button btnSaveBill;
        internal Galbenia.Windows.Controls.Button btnViewBill;

        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.starttime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("starttime");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.endtime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("endtime");
            this.wmsbillcode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("wmsbillcode");
            this.ddlBillType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlBillType");
            this.ddlCreatenewBill = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlCreatenewBill");
            this.ddlBillState = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlBillState");
            // __button1 is kept only as a local because it is needed just to attach doQuery.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            // The multi-select column is likewise a local, used only to route row checking to
            // doSelectChange.
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            // voucher and printPannel are fetched here but get no handlers.
            this.voucher = base.GetControl<Galbenia.Windows.Controls.ReportAction>("voucher");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnBatchDelBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnBatchDelBill");
            this.btnDownloadBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnDownloadBill");
            this.SType = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("SType");
            this.DefualtEtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("DefualtEtype");
            this.btnSaveBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnSaveBill");
            this.btnViewBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnViewBill");

            // The cast throws InvalidCastException if the form's action is not a
            // WmsBillDownloadAction. After it, a grid row double-click and btnViewBill both go to
            // doViewBillBaseInfo, and btnSaveBill is wired to doCreateErpBill.
            WmsBillDownloadAction formEvent = (WmsBillDownloadAction)this.Action;
            // 点击“按钮1”
            __button1.Click += formEvent.doQuery;

            //网格双击触发事件
            this.grid.RowDoubleClick += formEvent.doViewBillBaseInfo;
            //列选择触发事件
            __卍grid卍multiSelectColumn1.Change += formEvent.doSelectChange;
            //批量删除
            this.btnBatchDelBill.Click += formEvent.DeleteBill;
            //下载单据
            this.btnDownloadBill.Click += formEvent.doDownloadBill;
            //保存
            this.btnSaveBill.Click += formEvent.doCreateErpBill;
            //查看
            this.btnViewBill.Click += formEvent.doViewBillBaseInfo;

        }
        #endregion
    }
}
