/*
 * Runs the page that lists deleted vouchers. Users can filter the list, open a voucher, tick rows,
 * and permanently delete either the ticked vouchers or all of them through the service proxy.
 * Ticked rows are tracked in nbillids, a comma-separated string of billnumberid values built by
 * doBillids and setnBillIds and cleared after a filter, a refresh or a successful delete. Both
 * delete paths open a confirmation dialog, then send its saved data together with the stypeid kept
 * from the last filter. An "ok" reply shows a message box; when it closes, all vouchers may be
 * re-sorted and the grid reloads.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient;
using CarpaServer.AC.Proxy;
using CarpaServer;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Ink;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace CarpaClient.AC
{
    /// <summary>
    /// 已删除凭证
    /// </summary>
    public class DeletedVoucherBillAction : PageAction<DeletedVoucherBillForm, DeletedVoucherBillServiceProxy>
    {
        private string userID = UserInfo.UserID.ToString();//用户ID

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeletedVoucherBillAction(DeletedVoucherBillForm form) : base(form) { }
        public DeletedVoucherBillAction() { }
        /// <summary>
        /// Builds the page's form from the gaml layout at AC/DeletedVoucherBill.gaml.
        /// </summary>
        protected override DeletedVoucherBillForm CreateForm()
        {
            return GamlReader.LoadForm<DeletedVoucherBillForm>("AC/DeletedVoucherBill.gaml");
        }
        //批量删除验证
        private int voucherCount = SysData.SelectedVoucherCount;//选中最大条数验证
        /// <summary>
        /// 初始化事件
        /// </summary>
        public override void Initialize()
        {
            // The base initialization runs first, so the form's buttons exist before their enabled
            // state is set from the two delete permissions.
            base.Initialize();
            //删除权限
            Form.btnDeleted.IsEnabled = Limit.LIMIT_AC_CANCELVOUCHERCLEAR_DEL;
            //全部删除权限
            Form.btnDeletedAll.IsEnabled = Limit.LIMIT_AC_CANCELVOUCHERCLEAR_ALLDEL;
        }
        /// <summary>
        /// 查看凭证
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected. Otherwise the bill type picks the page url
            // and size from CommonUtils.doReturnVchUrl, and an error is raised if no url is found.
            IHashObject rd = (IHashObject)Form.grid.SelectedRowData;
            if (rd == null)
                return;
            IList items = Form.grid.SaveData();
            IHashObject key = CommonUtils.doReturnVchUrl(rd.GetValue<int>("billtype"));
            UIUtils.CheckError(key["url"] == null, "没有找到单据链接地址！");
            HashObject data = new HashObject();
            data.Add("BillnumberId", rd["nid"]);
            data.Add("showsourcebill", "1");
            data.Add("isquerymodify", "-1");
            // Rows with bill type 192 are opened with IsReadOnly set.
            if (rd.GetValue<int>("billtype") == 192) data.Add("IsReadOnly", 1);
            PageManager.ShowModal(key["url"].ToString(), data, Convert.ToDouble(key["width"]), Convert.ToDouble(key["height"]));
        }

        /// <summary>
        /// ‘已删除凭证’查询
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
         // The condition dialog is opened with notre set to 1 in its page parameters.
         IHashObject i = new HashObject();
            i["notre"] = 1;
         var action = ObjectFactory.Create<PageAction>(typeof(DeletedVoucherBillConditionAction));
         action.PageParams = i;
         action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // On OK, the dialog's data is read. Its stypeid is stored on the form, because
                // both delete methods later send Form.StypeID to the service.
                IHashObject filterInfo1 = action.Form.SaveData(false, true);
                Form.StypeID.Value = filterInfo1["stypeid"];
                GridPagerRefresh.doGridPagerRefresh(filterInfo1, "", "", Form.grid);
                // The grid is reloaded with new rows, so the ticked ids from the old rows are
                // dropped.
                nbillids = string.Empty;
            };
        }

        /// <summary>
        /// ‘刷新’->待删除凭证显示
        /// </summary>
        public void doRefresh(object sender, EventArgs e)
        {
            // The id string is cleared before the page reloads, so it does not carry ids from
            // before the refresh.
            nbillids = string.Empty;
            Form.grid.Pager.RefreshPage();
        }

        /// <summary>
        /// 待删除凭证datagrid的网格数据绑定以后要做的事，前台无日期时显示的界面，设置当前列表的CheckBox是否显示，条件:如果当前列表没有"凭证ID"的内容
        /// </summary>
        public void doAfterDataBind(object sender, EventArgs e)
        {
            // Rows whose billnumberid is null get no checkbox in the "selected" column. Such rows
            // cannot be ticked, so they never add an id to nbillids.
            var ds = Form.grid.DataSource;
            var table = (Galbenia.Windows.Controls.DataGrid)sender;
            var col = Form.grid.Columns["selected"];
            int i;
            IHashObject ho;
            for (i = 0; i < ds.Count; i++)
            {
                ho = (IHashObject)ds[i];
                if (ho["billnumberid"] == null)
                    table.SetRowCheckBoxVisible(i, col, false);
            }
        }

        /// <summary>
        /// Holds the ids of the ticked vouchers, joined by commas with no spaces, for example
        /// "3,7,9". The string is empty when nothing is ticked.
        /// </summary>
        public string nbillids = string.Empty;
        /// <summary>
        /// 待删除productedgrid的行选择改变
        /// </summary>
        public void doBillids(object sender, ColumnChangeEventArgs e)
        {
            // Runs when a cell changes. The row's current "selected" value decides whether its id
            // is added to the string or removed from it.
            var rowData = (IHashObject)e.RowData;//当前这一行
            setnBillIds(rowData.GetValue<bool>("selected"), rowData);
        }

        /// <summary>
        /// 选择时构建待删除凭证ID串、未选择时重新构建待删除凭证ID串
        /// </summary>
        /// <param name="rowSelected">是否被选中</param>
        /// <param name="rowData">待选择/未选择行数据</param>
        private void setnBillIds(bool rowSelected, IHashObject rowData)
        {
            if (rowSelected)
            {
                // ListContains prevents the same id from being added twice. The first id is stored
                // without a leading comma.
                if ((rowData["billnumberid"] != null) && AppUtilsClient.ListContains(nbillids, rowData["billnumberid"].ToString()) == false)
                {
                    nbillids = string.IsNullOrEmpty(nbillids) ? rowData["billnumberid"].ToString() : nbillids + "," + rowData["billnumberid"].ToString();
                }
            }
            else
            {
                // Deselecting rebuilds the string from every id except this row's. For example,
                // "3,7,9" with 7 unticked becomes "3,9", and "7" becomes an empty string.
                var vch_nids = string.Empty;
                var chk_nids = nbillids.Split(',');
                for (int i = 0; i < chk_nids.Length; i++)
                {
                    if ((rowData["billnumberid"] != null) && chk_nids[i].ToString() != rowData["billnumberid"].ToString())
                    {
                        vch_nids = string.IsNullOrEmpty(vch_nids) ? chk_nids[i].ToString() : vch_nids + "," + chk_nids[i].ToString();
                    }
                }
                nbillids = vch_nids;
            }
        }

        /// <summary>
        /// ‘删除’-》待删除凭证删除
        /// </summary>
        public void doDeleted(object sender, EventArgs e)
        {
            //选中删除验证
            var billArray = nbillids.Split(',');
            // Splitting an empty string still gives one element, so the empty check, not the array
            // length, is what detects that nothing is ticked.
            UIUtils.CheckError(nbillids == "", "请选择要删除的凭证！");
            // The limit comes from SysData.SelectedVoucherCount, read once when the action is
            // created. With "12,15,20" the count is 3, and this fails if the limit is 2.
            UIUtils.CheckError(billArray.Length > voucherCount, "一次最多能删除" + voucherCount + "张凭证！当前条数为" + billArray.Length);
            var action = ObjectFactory.Create<PageAction>(typeof(DeletedInvalidVoucherBillMsgTipAction));
            // The same confirmation dialog serves both delete paths. Its title tells it whether
            // the ticked vouchers or all vouchers are being deleted.
            action.PageParams["title"] = "选中";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                // The current id string and the filtered stypeid are added to the dialog's saved
                // fields before the request is sent.
                data["billids"] = nbillids;
                data["stypeid"] = Form.StypeID.Value;
                Service.ShowWaiting(Form, "请稍候...");
                Service.doDeleted(data, result =>
                {
                    // The service reply carries a "type" of "ok" or "error". Any other value is
                    // ignored.
                    switch (result["type"].ToString())
                    {
                        case "ok":
                            MessageBoxShowClosedHandler fun = () =>
                                                         {
                                                             // After the success box is closed, all vouchers of
                                                             // the stypeid are re-sorted only if the dialog's
                                                             // againorderbillflowno field is 1. The grid is
                                                             // refreshed in either case.
                                                             if (data.GetValue<int>("againorderbillflowno") == 1)
                                                             {
                                                                 Service.AgainSortAllVoucher(data.GetValue<string>("stypeid"),
                                                                 result1 => UIUtils.CheckAlert(true, result1)
                                                                 );
                                                             }
                                                             Form.grid.Pager.Refresh();
                                                         };
                            Galbenia.Windows.Common.MessageBox.Show("批量删除作废凭证成功！", fun);
                            // The id string is cleared right after the box is shown, without
                            // waiting for it to close.
                            nbillids = string.Empty;
                            break;
                        case "error":
                            // On an error reply, the server's message is shown and nbillids is
                            // kept.
                            Galbenia.Windows.Common.MessageBox.Show(result["message"].ToString());
                            break;
                        default: break;
                    }
                });
            };
        }

        /// <summary>
        /// ‘全部删除’-》待删除凭证全部删除
        /// </summary>
        public void doDeletedAll(object sender, EventArgs e)
        {
            //原始列表列表有没有数据
            var list = Form.grid.DataSource;
            // Returns silently if the grid has no data source or no rows.
            if (list == null || list.Count <= 0)
                return;
            var action = ObjectFactory.Create<PageAction>(typeof(DeletedInvalidVoucherBillMsgTipAction));
            action.PageParams["title"] = "全部";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                // Unlike doDeleted, no bill ids are sent. The request holds only the dialog's
                // fields and the filtered stypeid.
                data["stypeid"] = Form.StypeID.Value;
                Service.ShowWaiting(Form, "请稍候...");
                Service.doDeletedAll(data, result =>
                {
                    switch (result["type"].ToString())
                    {
                        case "ok":
                            MessageBoxShowClosedHandler fun = () =>
                                                         {
                                                             // Uses the same close handling as doDeleted: an
                                                             // optional re-sort when againorderbillflowno is 1,
                                                             // then a grid refresh.
                                                             if (data.GetValue<int>("againorderbillflowno") == 1)
                                                             {
                                                                 Service.AgainSortAllVoucher(data.GetValue<string>("stypeid"),
                                                                 result1 => UIUtils.CheckAlert(true, result1)
                                                                 );
                                                             }
                                                             Form.grid.Pager.Refresh();
                                                         };
                            Galbenia.Windows.Common.MessageBox.Show("删除全部作废凭证成功！", fun);
                            // Any ticked ids are dropped once the delete-all request succeeds.
                            nbillids = string.Empty;
                            break;
                        case "error":
                            Galbenia.Windows.Common.MessageBox.Show(result["message"].ToString());
                            break;
                        default: break;
                    }
                });
            };
        }

    }
}
