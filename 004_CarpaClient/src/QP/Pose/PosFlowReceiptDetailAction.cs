using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 小票明细: the receipts of the query (PosFlowReceiptDetailQueryAction) or of the row chosen in
    /// the receipt summary (PosFlowReceiptMainAction); a receipt opens as its retail bill, and the
    /// refresh button asks the query again.
    /// </summary>
    public class PosFlowReceiptDetailAction : ReportBasePager<PosFlowReceiptDetailForm, PosFlowReceiptDetailServiceProxy>
    {
        public PosFlowReceiptDetailAction(PosFlowReceiptDetailForm form) : base(form) { }

        public PosFlowReceiptDetailAction() { }

        protected override PosFlowReceiptDetailForm CreateForm()
        {
            return GamlReader.LoadForm<PosFlowReceiptDetailForm>("QP/Pose/PosFlowReceiptDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            ShowQuery(PageParams);
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_NPOS_FLOWDATA;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NPOS_FLOWDATA;
        }

        /// <summary>
        /// The header shows the query's period, branch (the summary's label when none), POS and
        /// whether it ran by bill or business time.
        /// </summary>
        private void ShowQuery(IHashObject query)
        {
            Form.startdate.Text = query.GetValue<string>("startdate", "");
            Form.enddate.Text = query.GetValue<string>("enddate", "");
            string sfullname = query.GetValue<string>("sfullname", "");
            Form.stype.Text = sfullname == "" ? "所辖分支机构" : sfullname;
            Form.stype.IsVisible = SysData.IfSType;
            Form.posname.Text = query.GetValue<string>("posname", "");
            Form.QueryType.Text = query.GetValue<int>("bybilltime") == 1 ? "按单据时间查询" : "按业务时间查询";
        }

        /// <summary>
        /// A double-click opens the receipt for users who may see the flow data detail, as the
        /// summary's drill-down does.
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            if (Limit.LIMIT_NPOS_FLOWDATA_DETAIL)
                doShowRetailBill(sender, e);
        }

        /// <summary>
        /// Opens the selected receipt's retail bill once the service confirms it still exists: a
        /// draft one (a draft status above 0) as a draft, otherwise as the posted bill.
        /// </summary>
        public void doShowRetailBill(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            int billnumberid = row.GetValue<int>("billnumberid");
            Service.BillExists(billnumberid, exists =>
            {
                UIUtils.CheckError(!exists, "单据不存在，可能已被删除！");
                Service.GetDraftStatus(billnumberid, status =>
                {
                    new ShowBillTraveler(status > 0 ? EShowBillModel.DraftBill : EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
                });
            });
        }

        /// <summary>
        /// Asks the receipt detail query again with the current parameters and shows its answer.
        /// </summary>
        public void doSearchRefresh(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            PageParams.CopyTo(param);
            param["notre"] = 1;
            var action = ObjectFactory.Create<PosFlowReceiptDetailQueryAction>(typeof(PosFlowReceiptDetailQueryAction));
            action.PageParams = param;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The dialog's values are turned into the query as its doConfirm does.
                IHashObject query = action.Form.SaveData(false, true);
                query["balanceState"] = (bool)query["jcall"] ? 2 : (bool)query["jcok"] ? 1 : 0;
                query["type"] = (bool)query["typeall"] ? 1 : (bool)query["typeretail"] ? 2 : 3;
                query["billnumberid"] = "";
                query["billcode"] = query.GetValue<string>("posbillcode", "");
                query["fullname"] = query["posname"];
                query["bybilltime"] = action.Form.ByBillTime.IsChecked == true ? 1 : 0;
                query["startdate"] = query.GetValue<DateTime>("startdate").ToString("yyyy-MM-dd") + " " + query.GetValue<DateTime>("starttime").ToString("HH:mm:ss");
                query["enddate"] = query.GetValue<DateTime>("enddate").ToString("yyyy-MM-dd") + " " + query.GetValue<DateTime>("endtime").ToString("HH:mm:ss");
                query.CopyTo(PageParams);
                ShowQuery(PageParams);
                GridPagerRefresh.doGridPagerRefresh(PageParams, null, null, Form.grid);
            };
        }
    }
}
