/*
 * Lists pick bill drafts in a paged grid and runs batch actions on the selected rows: delete,
 * post, red-word reversal, and adding a new pick bill. Initialize sets which buttons show, based
 * on permission flags and the "billstatus" page parameter. A select-all checkbox is kept in step
 * with the rows' "chk" values. Each action checks the selected rows first, then calls the service
 * and refreshes or edits the grid when the result comes back.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.Stock.Proxy;
using CarpaServer.Vch.Proxy;
using System.IO;
using MessageBox = Galbenia.Windows.Common.MessageBox;
//$import

namespace CarpaClient.Stock
{
    public partial class PickBillCaoGaoAction : ReportBasePager<PickBillCaoGaoForm, PickBillCaoGaoServiceProxy>
    {
        /// <summary>
        /// 初始化JIT
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Delete shows only with delete permission and a billstatus of 0 or 2. Batch pass
            // hides when billstatus is 1, and red-word hides only when it is 0. For example,
            // billstatus 1 shows delete = false, pass = false, red-word = true.
            this.Form.btnBatchDelete.IsVisible = Limit.LLIMIT_STOCK_PICKING_DEL && (this.PageParams.GetValue<int>("billstatus")==0||(this.PageParams.GetValue<int>("billstatus")==2));
            this.Form.btnBatchPass.IsVisible = Limit.LIMIT_STOCK_PICKINGDRAFT_QUERY && this.PageParams.GetValue<int>("billstatus")!=1;
            this.Form.btnRedBack.IsVisible = this.PageParams.GetValue<int>("billstatus") == 0 ? false : true;
            // The stypeid column follows the system-wide IfSType setting.
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }


        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelAll(object sender, EventArgs e)
        {
            if (this.Form.selall.IsChecked)
            {
                this.Form.grid.SelectAll();
            }
            else
            {
                this.Form.grid.DeselectAll();
            }
        }

        #region 初始化

        /// <summary>
        /// 双击进入细览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillDouble(object sender, EventArgs e)
        {
            // Without the load permission a double-click does nothing. With it, the selected row
            // opens in audit-bill mode.
            if (!Limit.LIMIT_STOCK_PICKING_LOAD) return;
            if (this.Form.grid.SelectedRowData != null)
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        /// <summary>
        /// 控制全选 
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {

            // Select-all ends up ticked only if every enabled row has chk true. Disabled rows are
            // skipped, and an empty grid leaves it ticked.
            var list = this.Form.grid.DataSource;
            bool flag = true;
            var i = 0;
            foreach (IHashObject r in list)
            {
                if (this.Form.grid.GetRowEnabled(i))
                {
                    if (!(r.GetValue<bool>("chk")))
                    {
                        flag = false;
                        break;
                    }
                }
                // i moves on for every row, enabled or not, so GetRowEnabled always gets the row's
                // real position.
                i++;
            }
            this.Form.selall.Value = flag;

        }
        public void doAfterDataBind(object sender, EventArgs e)
        {
        }

        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            // After any column change, select-all is worked out again from the rows.
            this.doBindHistoryData(sender, e);
        }


        #endregion

        /// <summary>
        /// 新增拣货单
        /// </summary>
        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(PickBillCaoGaoInputAction));
            // The input page opens with notre = 1. When it is confirmed, its saved data is used to
            // reload this form.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                Form.Refresh(Form.Url, data);
            };
        }



        /// <summary>
        /// 域对象
        /// </summary>
        public PickBillCaoGaoAction(PickBillCaoGaoForm form)
            : base(form) { }


        public PickBillCaoGaoAction()
            : base() { }

        /// <summary>
        /// 创建视图
        /// </summary>
        protected override PickBillCaoGaoForm CreateForm()
        {
            return GamlReader.LoadForm<PickBillCaoGaoForm>("Stock/PickBillCaoGao.gaml");
        }


        #region 自定义内容
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            var redword = data.GetValue<string>("redword");
            // Rows with redword "2" are drawn in red and rows with "1" in blue. Any other value
            // keeps the default colour.
            if (redword == "2")
                e.TextColor = "red";
            else if (redword == "1")
                e.TextColor = "blue";
        }

        /// <summary>
        /// 删除
        /// </summary>
        internal void doDelete(object sender, EventArgs e)
        {
            //拿到数据  
            var datalist = this.Form.grid.SelectedItems;
            //用于存放billid集合
            var billList = new HashObjectList();
            // A delete must cover between 1 and 100 selected bills.
            UIUtils.CheckError(datalist.Count <= 0, "请选择要删除的单据！");
            UIUtils.CheckError(datalist.Count > 100, "一次最多能删除100张单据！");
            //获取所有业务类别的删除权限
            string billTypes = AppUtils.GetAllBilltypeByDeleteLimit();
            foreach (HashObject r in datalist)
            {
                // A single posted row ("ifcheck" is "t") fails the whole batch. Non-super-admins
                // also need each row's billtype to be among the types they may delete.
                UIUtils.CheckError(r.GetValue<string>("ifcheck") == "t", "所选单据不能包含已过账单据,请刷新后重新选择！");
                UIUtils.CheckError((!UserInfo.IsSuperAdmin) && (!AppUtils.CheckExists(r.GetValue<string>("billtype", ""), billTypes)), "你没有权限删除部分或全部单据，请确认！");
                var bill = new HashObject();
                bill["id"] = r["billnumberid"];
                bill["billcode"] = r["billcode"];
                billList.Add(bill);
            }

            //提示确认
            string msg = "单据删除后无法找回，请确认！";
            // Nothing is sent until the user confirms. A server state of -1 reports a posted bill
            // in the batch; any other state counts as success and reloads the pager.
            MessageBoxConfirm.ConfirmOk(msg, () =>
            {
                this.Service.DelBatchBill(billList, result =>
                {
                    int state = result.GetValue<int>("state");
                    if (state == -1)
                    {
                        MessageBox.Show("所选单据不能包含已过账单据,请刷新后重新选择！");
                    }
                    else
                        MessageBox.Show("批量删除草稿成功！", () => { this.Form.grid.Pager.Refresh(); });
                });
            });
        }
        /// <summary>
        /// 红冲
        /// </summary>
        internal void DoBillRedWord(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            if (data == null)
            {
                // With no row selected, the handler returns without any message.
                return;
            }
            UIUtils.CheckError(!Limit.LIMIT_STOCK_PICKING_LOAD_REDWORD, "没有捡货单红冲权限！");

            // A redword of "1" or "2" marks a bill that was already reversed. A billstate of "0"
            // marks one that is not yet posted, and both are refused.
            UIUtils.CheckError(data.GetValue<string>("redword", string.Empty) == "1" || data.GetValue<string>("redword", string.Empty) == "2", "单据已经红冲，不允许再次操作！");
            UIUtils.CheckError(data.GetValue<string>("billstate", String.Empty) == "0", "该单据未过账，不能红冲！");
            data["billname"] = "拣货单";
            // Bill type 413 is used both for the row's billtype and for fetching totals, names,
            // explanation, comment and reason from the server by billnumberid.
            data["billtype"] = 413;
            var redWordData = new BillIndexAuditRedWordServiceProxy().GetWlBillInfo(413, (int)data["billnumberid"]);
            data["totalqty"] = redWordData["totalqty"];
            data["checkename"] = redWordData["cfullname"];
            data["etype_fullname"] = redWordData["efullname"];
            data["explain"] = redWordData["explain"];
            data["comment"] = redWordData["comment"];
            data["redreason"] = redWordData["redreason"];
            var action = new BillIndexAuditRedWordAction() { PageParams = data };
            action.ExecuteModal();
            var queryparam = this.Form.grid.Pager.QueryParams.Clone();
            // If the grid is filtered on redword "1", the reversed row is just removed from the
            // grid. Otherwise the current page is reloaded.
            if (queryparam.GetValue<string>("redword", string.Empty) == "1")
            {
                action.Form.Ok += (sender1, e1) =>
                    {
                        this.Form.grid.DeleteSelectedRow();
                    };
            }
            else
            {
                action.Form.Ok += (sender1, e1) =>
                    {
                        this.Form.grid.Pager.RefreshPage();
                    };
            }
            // The dialog gets its data source only once its form has loaded.
            action.Form.Loaded += (sender1, e1) =>
                {
                    action.Form.DataSource = data;
                };
        }
        /// <summary>
        /// 批量过账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBatchPass(object sender, EventArgs e)
        {
            var datalist = this.Form.grid.SelectedItems;
            // With nothing selected the user is told to choose bills. More than 100 bills fails
            // the check.
            if (datalist.Count == 0)
            {
                MessageBox.Show("请选择单据"); 
                return;
            }
            UIUtils.CheckError(datalist.Count > 100, "一次最多能过账100张单据！");

            string billids = string.Empty;
            foreach (IHashObject bill in datalist)
            {
                // Each id is added with a leading comma, and Substring(1) then strips the first
                // one. For example, ids 5 and 9 give ",5,9" and then "5,9".
                billids += ',' + bill["billnumberid"].ToString();
                // Reversed ("2") and already posted ("1") bills are refused, and the message names
                // the bill code.
                UIUtils.CheckError(bill.GetValue<string>("billstate", string.Empty) == "2", "单据{0}已红冲，不能过账", bill["billcode"].ToString());
                UIUtils.CheckError(bill.GetValue<string>("billstate", string.Empty) == "1", "单据{0}已过账，不能过账", bill["billcode"].ToString());
            }
            billids = billids.Substring(1);
            doBatchPassAudit(billids);



        }

        /// <summary>
        /// 批量过账
        /// </summary>
        /// <param name="billids"></param>
        private void doBatchPassAudit(string billids)
        {
            // A waiting indicator shows during the call. An "ok" result lists the returned bill
            // codes and reloads the pager, "error" shows the server message, and any other type is
            // ignored.
            Service.ShowWaiting(Form, "正在批量过账");
            Service.AuditingBill(billids, result =>
            {
                switch (result["type"].ToString())
                {
                    case "ok":
                        MessageBox.Show("批量过账成功！\n" +
                            result["returnbillcode"].ToString(), () => { this.Form.grid.Pager.Refresh(); });
                        break;
                    case "error":
                        MessageBox.Show(result["message"].ToString());
                        break;
                }
            });
        }

        #endregion

    }
}
