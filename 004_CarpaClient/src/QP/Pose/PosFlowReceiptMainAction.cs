/*
 * Drives the retail receipt flow summary report page. It fills the form's header fields from page
 * parameters, opens the detail report for the selected row, reopens the query dialog to change the
 * criteria and reload the paged grid, and asks the server to balance selected receipts. Limit
 * permissions gate export, print and the detail drill-down. Both the detail path and the balance
 * path read the grid selection, and doManualBalance runs checkSelected first so that ticked rows
 * already marked "已结存" (balanced) are rejected before any server call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight;
using CarpaClient.Plug;
using SelneFen.QP.Pose;
using CarpaClient.Utils;

using CarpaServer.Common.Proxy;

using CarpaClient.Common;
using CarpaServer.QP.Pose.Proxy;
using SelneFen.QP.Pose;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 零售查询汇总
    /// </summary>
    public class PosFlowReceiptMainAction : ReportBasePager<PosFlowReceiptMainForm, PosFlowReceiptMainServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty branch name is shown as the all-branches label "所辖分支机构".
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            Form.posname.Text = PageParams["posname"].ToString();
            Form.stypeid.Value = PageParams["stypeid"].ToString();
            Form.stockid.Value = PageParams["ktypeid"].ToString();
            Form.etypeid.Value = PageParams["etypeid"].ToString();

            // bybilltime 1 shows "query by bill time"; any other value shows "query by business
            // time".
            Form.QueryType.Text = (PageParams.GetValue<int>("bybilltime") == 1) ? "按单据时间查询" : "按业务时间查询";
            // The detail button is enabled only with the flow-data detail permission, which
            // doShowDetail also checks.
            Form.detailaccount.IsEnabled = Limit.LIMIT_NPOS_FLOWDATA_DETAIL;
        }
        public override bool ExportLimit(){
            return Limit.LIMIT_NPOS_FLOWDATA;
        }
        public override bool PrintLimit(){
            return Limit.LIMIT_NPOS_FLOWDATA;
        }
        /// <summary>
        /// Opens PosFlowReceiptDetailAction for the selected row once CommonHelper.GetDateRange
        /// hands a date range to its callback. The selected row's own hash object is filled with
        /// the range, balance state, branch name and query mode, then copied whole into the detail
        /// page's parameters, so every column of the row is passed on too.
        /// </summary>
        public void doShowPosDetail(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;

            if (rowdata == null) return;

            var action = ObjectFactory.Create<PageAction>(typeof(PosFlowReceiptDetailAction));

            CommonHelper.GetDateRange(delegate(object startdate, object enddate)
            {
                IHashObject curData = Form.grid.SelectedRowData;
                DateTime start;
                DateTime end;

                // A null or empty start is sent as DateTime.MinValue; the same holds for the end.
                if (startdate == null || string.IsNullOrEmpty(startdate.ToString()))
                    start = DateTime.MinValue;
                else
                    start = Convert.ToDateTime(startdate.ToString());

                if (enddate == null || string.IsNullOrEmpty(enddate.ToString()))
                    end = DateTime.MinValue;
                else
                {
                    // For a date-only end value D, adding one day and subtracting one second gives
                    // 23:59:59 on D, so the whole end day is included.
                    DateTime end1 = Convert.ToDateTime(enddate.ToString());
                    end1 = end1.AddDays(1);
                    end = end1.AddSeconds(-1);
                }

                curData["startdate"] = start;
                curData["enddate"] = end;
                // Balance state may arrive as the text "已结存" or as "1"; both map to 1 and anything
                // else maps to 0, written under the key balanceState.
                if (rowdata["balancestate"].ToString() == "已结存" || rowdata["balancestate"].ToString() == "1")
                    curData["balanceState"] = 1;
                else
                    curData["balanceState"] = 0;

                curData["sfullname"] = Form.stype.Text;
                curData["bybilltime"] = PageParams.GetValue<int>("bybilltime");
                curData.CopyTo(action.PageParams);
                action.ExecuteMDI();
            });
        }
        public void doShowDetail(object sender, EventArgs e)
        {
            // Row-level entry point: without the detail permission it does nothing.
            if (Limit.LIMIT_NPOS_FLOWDATA_DETAIL)
            {
                doShowPosDetail(sender, e);
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSearchRefresh(object sender, EventArgs e)
        {
            IHashObject _param;

            _param = new HashObject();
            PageParams.CopyTo(_param);
            // notre is set only on the copy passed to the query page; PageParams itself changes
            // only when the dialog's Ok fires.
            _param["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosFlowReceiptQueryAction));
            action.PageParams = _param;
            action.ExecuteModal();
            // Runs when the query dialog is confirmed, applying the new criteria to the header and
            // reloading the grid.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject editedData = action.Form.SaveData();
                editedData["bybilltime"] = editedData.GetValue<int>("bybilltime") == 1 ? 1 : 0;
                // The separate date and time pickers are joined into one "yyyy-MM-dd HH:mm:ss"
                // string, for example a date with 08:30:00 gives "<date> 08:30:00".
                editedData["startdate"] = editedData.GetValue<DateTime>("startdate").ToString("yyyy-MM-dd") + " " + editedData.GetValue<DateTime>("starttime").ToString("HH:mm:ss");
                editedData["enddate"] = editedData.GetValue<DateTime>("enddate").ToString("yyyy-MM-dd") + " " + editedData.GetValue<DateTime>("endtime").ToString("HH:mm:ss");
                Form.startdate.Text = editedData.GetValue<string>("startdate");
                Form.enddate.Text = editedData.GetValue<string>("enddate");
                Form.stype.Text = editedData.GetValue<string>("sfullname") == "" ? "所辖分支机构" : editedData.GetValue<string>("sfullname");
                Form.stype.IsVisible = SysData.IfSType;
                Form.posname.Text = editedData["posname"].ToString();
                Form.stypeid.Value = editedData["stypeid"].ToString();
                Form.stockid.Value = editedData["ktypeid"].ToString();
                Form.etypeid.Value = editedData["etypeid"].ToString();
                Form.QueryType.Text = (editedData.GetValue<int>("bybilltime") == 1) ? "按单据时间查询" : "按业务时间查询";
                // The edited values overwrite the page parameters, then all page parameters are
                // copied back, so the refresh request carries both the new criteria and any keys
                // the dialog did not return.
                editedData.CopyTo(PageParams);
                PageParams.CopyTo(editedData);
                GridPagerRefresh.doGridPagerRefresh(editedData, null, null, Form.grid);
            };
        }
        //零售结存
        public void doManualBalance(object sender, EventArgs e)
        {
            checkSelected();

            System.Collections.IList selecteds = Form.grid.SelectedItems;
            // A request may hold at most 100 receipts, and an empty selection is also rejected.
            Galbenia.Windows.Common.UIUtils.CheckError(selecteds.Count > 100, "一次选择的小票数量不能超过100张！");
            Galbenia.Windows.Common.UIUtils.CheckError(selecteds.Count == 0, "请选择需要结存的小票！");

            string idlist = "";
            // Joins billnumberid values with commas, e.g. ids 12, 15 and 20 give "12,15,20".
            foreach (IHashObject item in selecteds)
            {
                idlist += idlist == "" ? item["billnumberid"].ToString() : "," + item["billnumberid"].ToString();
            }
            Service.ManualBalanceBill(idlist, result =>
            {
                // A null or empty result shows no message and leaves the grid as it is.
                if (result != null && result.Count > 0)
                {
                    // A missing @errcode defaults to 1, which falls to the default case and keeps
                    // the success message. 0 and the listed negative codes pick failure messages,
                    // and -999 shows the server's msg text.
                    int retValue = result.GetValue<int>("@errcode", 1);

                    string hintMessage = "结存成功！";
                    switch (retValue)
                    {
                        case 0:
                            hintMessage = "结存失败！";
                            break;
                        case -1:
                            hintMessage = "结存失败，没有获取到任何商品明细信息，请检查商品是否被停用！";
                            break;
                        case -10:
                            hintMessage = "数据不存在，请确认后重试！";
                            break;
                        case -11:
                            hintMessage = "试用版最多录200条单据 ！";
                            break;
                        case -12:
                            hintMessage = "小票仓库不存在或者已经停用！";
                            break;
                        case -13:
                            hintMessage = "小票往来单位不存在或者已经停用！";
                            break;
                        case -14:
                            hintMessage = "小票经手人不存在！";
                            break;
                        case -15:
                            hintMessage = "小票有商品不存在或者已经停用！";
                            break;
                        case -16:
                            hintMessage = "小票有收付款账户不存在或者已经停用！";
                            break;
                        case -999:
                            hintMessage = result.GetValue<string>("msg", string.Empty);
                            break;
                        default:
                            break;
                    }
                    Galbenia.Windows.Common.MessageBox.Show(hintMessage, delegate()
                    {
                        // The grid page reloads from the message box's callback so the updated
                        // balance states appear.
                        Form.grid.Pager.Refresh();
                    });
                }
            });
        }

        /// <summary>
        /// Reads every grid row and rejects the operation when there are no rows, or when any row
        /// whose selected flag is true has a balancestate of "已结存".
        /// </summary>
        public void checkSelected()
        {
            System.Collections.IList rows = Form.grid.SaveData();
            Galbenia.Windows.Common.UIUtils.CheckError(rows.Count == 0, "数据为空，请检查！");
            for (int i = 0; i < rows.Count; i++)
            {
                HashObject curData = (HashObject)rows[i];

                // Spaces are removed first, so padded state text still matches.
                Galbenia.Windows.Common.UIUtils.CheckError(curData.GetValue<bool>("selected")&& curData.GetValue<string>("balancestate").Replace(" ","") == "已结存", "当前勾选的数据行包含'已结存'的数据，请检查！");
            }
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        /// <summary>
        /// 取终端名称过滤掉前面的编码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnGetPosInfoText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            var cellData = e.RowData as IHashObject;
            // A row that is not an IHashObject is replaced by an empty HashObject, so the fullname
            // lookup still runs.
            e.Text = (cellData ?? new HashObject()).GetValue<string>("fullname");
        }

        #region 构造
        public PosFlowReceiptMainAction(PosFlowReceiptMainForm form)
            : base(form)
        {
        }
        public PosFlowReceiptMainAction()
        {
        }
        protected override PosFlowReceiptMainForm CreateForm()
        {
            // The form layout is loaded from this gaml resource path.
            return GamlReader.LoadForm<PosFlowReceiptMainForm>("QP/Pose/PosFlowReceiptMain.gaml");
        }
        #endregion
    }
}
