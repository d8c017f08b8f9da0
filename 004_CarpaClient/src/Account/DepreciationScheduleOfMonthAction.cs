/*
 * Shows the monthly depreciation schedule for fixed-asset cards. At Initialize, the header fields
 * and grid rows come from ServerContext. The flag column then decides each row's colour, whether
 * the row stays enabled, and whether its bill or voucher can be opened. Checking rows builds a
 * comma-separated cardids string, which doZJ sends to the service to open a depreciation bill for
 * those cards. DoQuery reloads the page with the parameters returned by a query dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.AC;
using CarpaClient.Controls;

namespace CarpaClient.Account
{
    public class DepreciationScheduleOfMonthAction : ReportBasePager<DepreciationScheduleOfMonthForm, CarpaServer.Account.Proxy.DepreciationScheduleOfMonthServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            BindData();
        }

        /// <summary>
        /// Copies the header values and the row list from ServerContext. When produceName is "V3",
        /// the branch field is hidden instead of filled, so ServerContext["branch"] is not read.
        /// </summary>
        private void BindData()
        {
            if (AppUtilsClient.produceName == "V3")
                Form.branch.IsVisible = false;
            else
                Form.branch.Text = ServerContext["branch"].ToString();
            Form.department.Text = ServerContext["department"].ToString();
            Form.inidatetime.Text = ServerContext["inidatetime"].ToString();
            Form.zjrange.Text = ServerContext["zjrange"].ToString();
            Form.planstate.Text = ServerContext["planstate"].ToString();
            Form.grid.DataSource = (IList)ServerContext["list"];
        }

        public void doRender(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows that are not IHashObject keep the default colour. A flag of 2 gives "#BFEFFF",
            // a flag of 1 gives "#CCCCCC", and a missing flag reads as 0 and gets no colour.
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            if (row.GetValue<int>("flag", 0) == 2)
                e.BackColor = "#BFEFFF";
            if (row.GetValue<int>("flag", 0) == 1)
                e.BackColor = "#CCCCCC";
        }


        public void DoQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(DepreciationScheduleQueryAction));
            // notre and flag are both set to 1 on the query dialog before it runs.
            action.PageParams["notre"] = 1;
            action.PageParams["flag"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The dialog's data is saved with SaveData(false, true) and handed to Form.Refresh
                // together with the form's current Url, so this same page reloads with the new
                // query.
                var pageParams = action.Form.SaveData(false,true);
                Form.Refresh(Form.Url, pageParams);
            };
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_FIXED_DEPRECIATIONPLANMONTH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_FIXED_DEPRECIATIONPLANMONTH_PRINT;
        }

        public void doViewCard(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) UIUtils.CheckError(true, "请选择数据行");

            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.FixedassetscardEditAction));

            // The card page opens in "query" mode for the selected row's cardid.
            action.PageParams["type"] = "query";
            action.PageParams["cardid"] = row.GetValue<string>("cardid");

            action.ExecuteModal();
        }

        public void doViewBill(object sender,EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;

            if (row == null) UIUtils.CheckError(true, "请选择数据行!");

            // Only rows whose flag reads as the string "1" get through; for any other row the
            // message says depreciation has not been accrued yet.
            if (!row.GetValue<string>("flag").Equals("1")) UIUtils.CheckError(true, "当前选中行尚未计提折旧");

            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid,0);
        }

        public void doViewVoucher(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;

            if (row == null) UIUtils.CheckError(true, "请选择数据行!");
            if(!row.GetValue<string>("flag").Equals("1")) UIUtils.CheckError(true, "当前选中行尚未计提折旧");

            // When the accounting system is in use, the voucher id comes from Service.GetVoucherId
            // using the row's billnumberid, or an empty string if it is missing. NewVoucherShow
            // then picks between the SpecialtyUIVoucherBill page and VoucherBillAction, which is
            // sized 980 by 600. Both pages get the read-only, isquerymodify -1 and showsourcebill
            // parameters.
            if(SysData.isuseacsystem)
            {
                if (SysData.NewVoucherShow)
                {
                    var action = new SpecialtyUIVoucherBill();
                    action.PageParams.Add("billnumberid", Service.GetVoucherId(row.GetValue<string>("billnumberid", string.Empty)));
                    action.PageParams.Add("showsourcebill", "1");
                    action.PageParams.Add("isquerymodify", "-1");
                    action.PageParams.Add("isreadonly", 1);
                    action.PageParams.Add("queryauditatype", 1);
                    action.ShowModal();
                }
                else
                {
                    var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.AC.VoucherBillAction));

                    action.PageParams.Add("billnumberid", Service.GetVoucherId(row.GetValue<string>("billnumberid", string.Empty)));
                    action.PageParams.Add("showsourcebill", "1");
                    action.PageParams.Add("isquerymodify", "-1");
                    action.PageParams.Add("isreadonly", 1);
                    action.Form.Width = 980;
                    action.Form.Height = 600;
                    action.ExecuteModal();
                }
            }

            // Without the accounting system, AccountCredence opens instead. A billtype of "-1" has
            // its voucher id looked up and uses billType 159, while any other billtype passes the
            // row's own billnumberid and billtype straight through.
            if(!SysData.isuseacsystem)
            {
                HashObject pageParams = new HashObject();

                if (row.GetValue<string>("billtype") == "-1")
                {
                    pageParams.Add("billnumberid", Service.GetVoucherId(row.GetValue<string>("billnumberid", string.Empty)));
                    pageParams.Add("billType",  159);
                }
                else
                {
                    pageParams.Add("billnumberid", row["billnumberid"]);
                    pageParams.Add("billType", row["billtype"]);
                }

                AccountCredence account = new AccountCredence() { PageParams = pageParams };
                account.ShowModal();
            }
        }

        /// <summary>
        /// Holds the cardid values of checked rows joined by commas, for example "12,15".
        /// SetMulcols keeps it in step with the selected column, and doZJ reads it.
        /// </summary>
        string cardids = string.Empty;
        public void doZJ(object sender, EventArgs e)
        {
            // Both checks run before GetCardInfo is called, so an empty selection or an id list
            // that VerifyStype rejects never reaches the card lookup.
            if (string.IsNullOrEmpty(cardids)) UIUtils.CheckError(true, "请选择要进行计提折旧的记录");
            if (!Service.VerifyStype(cardids)) UIUtils.CheckError(true, "请选择相同分支机构下的固定资产");
            Service.GetCardInfo(cardids, delegate(IList list)
            {
                if (list.Count == 0)
                    UIUtils.CheckError(true, "没有该卡片的信息！");
                var bill = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.DepBillAction));
                IHashObject pageParams = new HashObject();
                pageParams["detail"] = list;
                // Only the first returned card supplies stypeid and sfullname for the bill header;
                // the whole list goes in as detail, and the bill opens as an MDI page.
                HashObject stype = list[0] as HashObject;
                pageParams["stypeid"] = stype["stypeid"];
                pageParams["sfullname"] = stype["sfullname"];

                bill.PageParams = pageParams;
                bill.ExecuteMDI();
            }
            );
        }

        public void doMulCols(object sender, ColumnChangeEventArgs e)
        {
            // Fires on a column change; the row's selected value decides whether its cardid is
            // added to cardids or removed.
            IHashObject rowData = (IHashObject)e.RowData;
            SetMulcols(rowData.GetValue<bool>("selected"), rowData);
        }

        private void SetMulcols(bool rowSelected, IHashObject rowData)
        {
            if (rowSelected)
            {
                // A null cardid is skipped, and so is any id that AppUtilsClient.ListContains
                // already finds. For example, "" plus 12 gives "12", and then adding 15 gives
                // "12,15".
                if (rowData["cardid"] != null && !AppUtilsClient.ListContains(cardids, rowData["cardid"].ToString()))
                {
                    cardids = string.IsNullOrEmpty(cardids) ? rowData["cardid"].ToString() : cardids + "," + rowData["cardid"].ToString();
                }
            }
            else
            {
                // Removal rebuilds the string without the matching id. For example, "12,15" minus
                // 12 gives "15", and removing the last id leaves "".
                string ids = string.Empty;
                string[] info = cardids.Split(',');
                for (int i = 0; i < info.Length; i++)
                {
                    if (rowData["cardid"] != null && info[i].ToString() != rowData["cardid"].ToString())
                        ids = string.IsNullOrEmpty(ids) ? info[i].ToString() : ids + "," + info[i].ToString();
                }
                cardids = ids;
            }
        }

        public void doDisableRow(object sender, EventArgs e)
        {
            // Every row whose flag is not 2 is disabled, including rows with no flag, since a
            // missing flag reads as 0; only flag-2 rows stay enabled.
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject rowData = Form.grid.GetRowData(i);
                if (!(rowData.GetValue<int>("flag", 0) == 2))
                    Form.grid.SetRowEnabled(i, false);
            }
        }

        public DepreciationScheduleOfMonthAction(DepreciationScheduleOfMonthForm form)
            : base(form)
        {
        }

        public DepreciationScheduleOfMonthAction()
        {
        }

        protected override DepreciationScheduleOfMonthForm CreateForm()
        {
            return GamlReader.LoadForm<DepreciationScheduleOfMonthForm>("Account/DepreciationScheduleOfMonth.gaml");
        }
    }
}
