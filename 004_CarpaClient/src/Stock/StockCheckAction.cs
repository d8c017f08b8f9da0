/*
 * Runs the stock check list page, a paged grid of count sheets whose print and export are gated by
 * permissions. Handlers open related actions (bill editor, batch count, upload, summary, query
 * dialog) and refresh the grid when those close or confirm. Other handlers call the stock check
 * service to reset status, delete, or process a sheet, then show a message and refresh the grid.
 * The query dialog copies its values into PageParams, which doAdd and doDelPassBill later read.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Vch;
using Carpa.Collections;

namespace CarpaClient.Stock
{
    public class StockCheckAction : ReportBasePager<StockCheckForm, StockCheckServiceProxy>
    {
        #region Action事件方法

        public override void Initialize()
        {
            base.Initialize();
            // The stypeid column is shown only when SysData.IfSType is set.
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKCHECK_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKCHECK_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            // An empty npass shows the hint that a double-click edits the sheet; any other value
            // shows the hint that it only opens the sheet for viewing.
            string msg = row["npass"].ToString() == "" ? "鼠标双击即可修改当前盘点单" : "鼠标双击即可查看当前盘点单";

            new SetTipCustomerTraveler(msg).SetTipCustomer(sender, e);
        }

        public void doFilter(object sender, EventArgs e)
        {
            new FilterTraveler("ptype").PtypeNoEntryCodeFilter(base.Form.grid);
        }

        /// <summary>
        /// The warehouse from the current query is passed to the new bill only when it is a single,
        /// non-empty id that the service accepts. For example, "5" is checked and kept if
        /// checkKtypeidsoncout returns 0. "3,7" splits into two parts and is cleared. "" splits
        /// into one part but is empty, so it is also cleared.
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            IHashObject pageparams = Form.PageParams;
            string ktypeids = pageparams["ktypeid"].ToString();
            if (ktypeids.Split(new char[] { ',' }).Length == 1 && !string.IsNullOrEmpty(ktypeids))
            {
                int iResult = Service.checkKtypeidsoncout(ktypeids);
                if (iResult != 0) 
                    PageParams["ktypeid"] = "";
            }
            else
            {
                PageParams["ktypeid"] = "";
            }

            ActionFormEvent doAdd = new ActionFormEvent();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DoStockCheckBillAction));
            doAdd.doExecuteMDI(action, PageParams, Form);
            // The grid refreshes when the new bill window closes.
            doAdd.doClosedRefreshPage(Form.grid, action);
        }
        public void doBatchPd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockCheckPlpdAction));
            action.ExecuteModal();
            // Batch counting refreshes the grid only when its dialog is confirmed.
            new ActionFormEvent().doOkRefreshPage(Form.grid, action);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // Without edit permission, double-clicking a row does nothing.
            if (!Limit.LIMIT_STOCKCHECK_EDIT)
                return;

            ActionFormEvent doCelarProcess = new ActionFormEvent();

            PageAction action = ObjectFactory.Create<PageAction>(typeof(DoStockCheckBillAction));
            IHashObject row = Form.grid.SelectedRowData;

            // Rows without a stockcheckid are ignored.
            if (row != null && row.GetValue<string>("stockcheckid", "") != "")
            {
                IHashObject hoparams = new HashObject();
                hoparams["BillnumberId"] = row["stockcheckid"];

                // isSerialCheck is true only when serialcheck is present and equals 1; a null or
                // any other value gives false.
                hoparams["isSerialCheck"] = row["serialcheck"] != null && Convert.ToInt32(row["serialcheck"]) == 1 ? true : false;

                doCelarProcess.doExecuteMDI(action, hoparams, Form);
                doCelarProcess.doClosedRefreshPage(Form.grid, action);
            }
        }

        // 修改盘点单状态 ，单据未盘点状态什么都没有改变  只是修改pass 状态
        public void doModiBillPass(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;

            if (row == null)
                return;

            // pass false means the sheet is already uncounted, so the error message is shown.
            if (!Convert.ToBoolean(row["pass"]))
                UIUtils.CheckError(true, "盘点单状态已经是未盘点状态，不需要修改状态！");

            MessageBoxConfirm.ConfirmOk("1.请确认修改本张库存盘点单为未盘点状态,修改后即可再次修改本盘点单内容！\n\n 2.确定即可修改,或者取消本操作！", () =>
            {
                Service.ShowWaiting(Form, "请稍候...");
                // The service only resets the pass flag; on its callback the grid reloads to show
                // the new status.
                Service.ModiPass(row["stockcheckid"].ToString(), r =>
                {
                    new MessageBoxDelegate().doMessageBoxRefreshGrid("修改盘点单状态成功！", Form.grid);
                });
            });
        }
        // 删除已盘点的库存盘点单
        public void doDelPassBill(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("1. 请确认删除所有已盘点的库存盘点单！\n\n 2. 确定即可删除,或者取消！",
                delegate()
                {
                    Service.ShowWaiting(Form, "请稍候...");
                    // The whole current PageParams goes to the service as the filter for which
                    // counted sheets to delete.
                    Service.DelPassBill(PageParams, r =>
                    {
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("删除已盘点的盘点单成功！", Form.grid);
                    });
                });
        }
        //盘点处理
        public void doClBill(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;

            if (row == null)
                UIUtils.CheckError(true, "系统中没有盘点单要被处理！");

            // A sheet with no handler fails CheckEtypeid, and the error asks the user to fill one
            // in and save first.
            if (!Service.CheckEtypeid(row["stockcheckid"].ToString()))
            {
                UIUtils.CheckError(true, "该盘点单经手人为空，请填入经手人并保存后再试！");
            }

            MessageBoxConfirm.MessageBoxConfirmOkHandler doTemp = null;

            // An already processed sheet needs an extra confirmation before StockCheckConfirms
            // shows its own confirmation. An unprocessed sheet goes straight to
            // StockCheckConfirms.
            if (Convert.ToBoolean(row["pass"]))
            {
                string msg = "1. 本张库存盘点单已经盘点处理过，您确定还要再次盘点处理吗?\n\n 2. 选择确定再次盘点,或者取消.";
                if ( doTemp == null) doTemp = delegate() { StockCheckConfirms(row); };
                MessageBoxConfirm.ConfirmOk(msg, doTemp);
            }
            else
            {
                StockCheckConfirms(row);      
            }
           
        }

        //盘点处理调取服务     提示       前台传参 判断盘盈 盘亏数量都为0时  不生成单据
        private void StockCheckConfirms(IHashObject row)
        {
            MessageBoxConfirm.ConfirmOk("1. [ 盘点处理 ] 是根据本张库存盘点单的盈亏数量自动生成相应的报损,报溢单草稿\n\n 2. 一旦处理后，本库存盘点单就不允许修改了\n\n 3. 确定要盘点处理吗?", delegate()
            {
                Service.ShowWaiting(Form, "请稍候...");
                // The callback result is read by position. r[0] is a status code, r[1] holds the
                // generated draft numbers, and r[2] tells whether any profit or loss quantity
                // existed.
                Service.PdClBill(row["stockcheckid"].ToString(), "", "", Convert.ToInt32(row["serialcheck"]), r =>
                {
                    if (Convert.ToInt32( r[0]) == 0)
                    {
                        // A status of 0 with r[2] equal to 0 means every quantity difference was
                        // zero, so no loss or overflow draft was made.
                        if (Convert.ToInt32(r[2]) == 0)
                            new MessageBoxDelegate().doMessageBoxRefreshGrid("此张盘点单明细所产生的盈亏数量都为0，无法生成报损、报溢单，请确认后重试！", Form.grid);
                        else
                            new MessageBoxDelegate().doMessageBoxRefreshGrid(string.Format("盘点单生成草稿成功！\n\n生成下列编号的草稿\n\n{0}", r[1]), Form.grid);
                    }
                    else
                    {

                        // Negative codes -1 to -5 and -100 map to fixed errors. Any other non-zero
                        // code is shown as the detail row number that still lacks a batch; for
                        // example, r[0] of 3 reports row 3.
                        switch (Convert.ToInt32(r[0]))
                        {
                            case -1:
                                UIUtils.CheckError(true, "盘点单不存！");
                                break;
                            case -2:
                                UIUtils.CheckError(true, "获取单据编号错误！");
                                break;
                            case -3:
                                UIUtils.CheckError(true, "写入单据主索引表出错！");
                                break;
                            case -4:
                                UIUtils.CheckError(true, "获取版本信息出错！");
                                break;
                            case -5:
                                UIUtils.CheckError(true, "已达到试用版限制的单据张数！");
                                break;
                            case -100:
                                UIUtils.CheckError(true, "所选盘点单中部分商品未录入盘点数量，请先修改并录入盘点数量！");
                                break;
                            default:
                                UIUtils.CheckError(true, string.Format("盘点单明细中的第 {0} 行商品，还没有选择批次，请确认后重试！\n", r[0]));
                                break;

                        }
                    }
                });
            });
        }

        //盘点汇总

        public void doHzBill(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;//获得单据编号
            if(row==null)
                UIUtils.CheckError(true, "【盘点单】数量为0，请确认后重试！");

            var param = Form.PageParams;
            var ktypeid = new List<string>();//获得仓库id
            var wuyongid = new List<int>();//无用id
            var griddatasource = Form.grid.DataSource;
            // This checks every row currently in the grid's data source, not only the selected
            // one. It collects the distinct warehouse ids and counts the sheets whose handler
            // check passes.
            foreach (HashObject v in griddatasource)
            {
                var s= v["ktypeid"].ToString();
                if (!ktypeid.Contains(s))
                    ktypeid.Add(s);

                if (Service.CheckEtypeid(v["stockcheckid"].ToString()))
                    wuyongid.Add(new Random().Next());
            }

            // A summary is allowed only for a single warehouse; a second distinct ktypeid raises
            // an error.
            if (ktypeid.Count > 1)
                UIUtils.CheckError(true, "当前界面存在不同仓库的盘点单，不能进行盘点汇总！");

            // Every sheet must pass the handler check, so the passing count has to equal the row
            // count.
            if (wuyongid.Count != griddatasource.Count)
                UIUtils.CheckError(true, "有盘点单经手人为空，请填入经手人并保存后再试！");

            MessageBoxConfirm.ConfirmOk("1. 开始【盘点汇总】,此时请不要再录入【盘点单】\n\n 2. 已盘点的单据不会被盘点汇总\n\n 3. 您确定要盘点汇总吗?", delegate()
            {
                var action = ObjectFactory.Create<PageAction>(typeof(StockCheckHzAction));
                // The summary page receives a copy of the current query parameters plus typeid,
                // set to the one warehouse found above.
                PageParams.CopyTo(action.PageParams);
                action.PageParams["typeid"] = ktypeid[0];
                action.ExecuteMDI();
            });
        }
        public void doPdJk(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockCheckUploadAction));
            action.ExecuteModal();
            // After the upload dialog, the grid refreshes both on confirm and on close.
            new ActionFormEvent().doOkRefreshPage(Form.grid, action);
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }
        public void doDelBill(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;

            if (row == null)
                return;

            MessageBoxConfirm.ConfirmOk("1.请确认删除本张库存盘点单！\n\n 2.确定即可删除,或者取消本操作！", () =>
            {
                Service.ShowWaiting(Form, "请稍候...");
                Service.DelBill(row["stockcheckid"].ToString(), r =>
                {
                    new MessageBoxDelegate().doMessageBoxRefreshGrid("删除盘点单成功！", Form.grid);
                });
            });
        }

        public void refreshList()
        {
            // The usercode and fullname query values are cleared before reloading, so the reload
            // is not narrowed by them.
            Form.grid.Pager.QueryParams["usercode"] = "";
            Form.grid.Pager.QueryParams["fullname"] = "";
            Form.grid.Pager.RefreshPage();
        }
        public void doQueryWpd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(UnStockCheckInputAction));
            action.ExecuteModal();
        }

        /// <summary>
        /// This differs from doFilter only in letter case. It opens the stock check list page
        /// through its menu entry instead of filtering the grid.
        /// </summary>
        public void DoFilter(object sender, EventArgs e)
        {
            //切换到 库存盘点单序时簿
            new CarpaClient.CreateMenu.LIMIT_STOCKCHECK().ExecuteCreatPage();
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject hoparams = new HashObject();
            // notre set to 1 is passed to the query dialog.
            hoparams["notre"] = 1;//不重复计算
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockCheckInputAction));
            action.PageParams = hoparams;
            action.ExecuteModal();

            // The grid is reloaded only when the query dialog raises Ok.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = action.Form.SaveData();

                Form.sd.Text = param["startdate"].ToString();
                Form.ed.Text = param["enddate"].ToString();

                // The dialog values are kept in PageParams so later actions such as doAdd and
                // doDelPassBill use the same filter.
                param.CopyTo(PageParams);
                // Keys map by position to pager parameter names: startdate to StartDate, enddate
                // to EndDate, while ktypeid and ifwx keep their names.
                GridPagerRefresh.doGridPagerRefresh(param, "startdate,enddate,ktypeid,ifwx", "StartDate,EndDate,ktypeid,ifwx", Form.grid);

                // The summary button is enabled only for a non-serial query (ifserialcheck missing
                // or 0) and when the user holds LIMIT_STOCKCHECK_SUMMARY. A serial query always
                // disables it.
                if (param.GetValue<int>("ifserialcheck", 0) == 0)
                    Form.summarybtn.IsEnabled = Limit.LIMIT_STOCKCHECK_SUMMARY;
                else
                    Form.summarybtn.IsEnabled = false;
            };
        }

        #endregion

        #region  构造函数

        public StockCheckAction(StockCheckForm form)
            : base(form)
        {
        }

        public StockCheckAction() {
        }
        #endregion

        #region 用户代码

        protected override StockCheckForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockCheckForm>("Stock/StockCheck.gaml");
        }
        #endregion
    }
}
