/*
 * Drives the home page form: it loads the page layout, limits three alert tabs by permission
 * flags, and answers tab, radio, grid and button events by calling IndexPageServiceProxy and
 * binding what comes back. Each radio list holds "index=caption" pairs built by ReturnListItems,
 * and the change handlers split that text apart to choose which service query to run. Most queries
 * first show a waiting message, then bind the returned list through a helper object or straight
 * into a grid's PagerDataSource. Follow-up actions on orders, overdue bills and schedules end by
 * re-running DoOrderChange or DoRadioChange, or by updating the scheduler control, so the visible
 * list matches the server again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaServer.Proxy;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Service;
using CarpaClient.Plug;
using CarpaClient.Crm;
using System.Windows.Browser;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaClient.Account;

namespace CarpaClient
{
    /// <summary>
    /// Page action whose Form and Service are typed as IndexPageForm and IndexPageServiceProxy
    /// through the ReportBasePager base.
    /// </summary>
    public class IndexPageAction : ReportBasePager<IndexPageForm, IndexPageServiceProxy>
    {

        /// <summary>
        /// Wraps an already created form instead of building a new one.
        /// </summary>
        public IndexPageAction(IndexPageForm form) : base(form)
        {
        }

        public IndexPageAction()
        {
        }

        protected override IndexPageForm CreateForm()
        {
            // The form layout is read from the IndexPage.gaml resource by GamlReader.
            return GamlReader.LoadForm<IndexPageForm>("IndexPage.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Base initialization comes first; the GetDisplayIndex reply arrives through a
            // callback, so the checkbox may be set after the three list builders below have run.
            base.Initialize();
            //获取是否打开页面即执行 [我的审核数据源]
            Service.GetDisplayIndex(delegate(bool result) { this.Form.isOpenPage.IsChecked = result; });
            // Each builder shows its tab only when at least one of its two permission flags is
            // set, and lists only the permitted entries.
            checkBoxListLimt();
            checkBoxAlermListLimt();
            checkboxStockAlermLimit();
        }
        /// <summary>
        /// 库存报警
        /// </summary>
        private void checkboxStockAlermLimit()
        {
            // The tab is visible when either the upper or the lower limit permission is granted.
            this.Form.stockAlermTab.IsVisible = (Limit.LIMIT_QP_STOCKALERM_UP || Limit.LIMIT_QP_STOCKALERM_DOWN);
            Dictionary<string, bool> items = new Dictionary<string, bool>();
            items.Add("库存上限报警", Limit.LIMIT_QP_STOCKALERM_UP);
            items.Add("库存下限报警", Limit.LIMIT_QP_STOCKALERM_DOWN);
            // With only the lower limit permitted this yields "0=库存下限报警,", so index 0 then stands
            // for the lower alert.
            string listitems = ReturnListItems(items);
            if (listitems.Length > 0)
            {
                // Drops the trailing comma; when no item is permitted the string is empty and
                // ListItems is left as it was.
                this.Form.stockAlermType.ListItems = listitems.Substring(0, listitems.Length - 1);
            }
        }

        private void checkBoxListLimt()
        {
            // Hides the overdue tab when neither the receivable nor the payable permission is set.
            this.Form.tabpay.IsVisible=(Limit.LIMIT_OUTDATE_GATHERING || Limit.LIMIT_OUTDATE_PAYHERING);
            Dictionary<string, bool> items = new Dictionary<string, bool>();
			items.Add("超期应收款", Limit.LIMIT_OUTDATE_GATHERING);
			items.Add("超期应付款", Limit.LIMIT_OUTDATE_PAYHERING);
            // Receivable is added first, so with both flags set index 0 is receivable and index 1
            // payable; with only payable set, payable becomes index 0.
            string listitems = ReturnListItems(items);
            if (listitems.Length > 0) { 
                this.Form.type.ListItems = listitems.Substring(0, listitems.Length - 1); 
            }
        }

        private void checkBoxAlermListLimt()
        {
            // Hides the order alert tab when neither purchase nor sale alert permission is set.
            this.Form.alermOrder.IsVisible=(Limit.LIMIT_BUY_ORDER_ALERM || Limit.LIMIT_SALE_ORDER_ALERM);
            Dictionary<string, bool> items = new Dictionary<string, bool>();
            items.Add("销售订单报警", Limit.LIMIT_SALE_ORDER_ALERM);
            items.Add("采购订单报警", Limit.LIMIT_BUY_ORDER_ALERM);
            // Sale is added before purchase, so with both permitted the sale alert has index 0.
            string listitems = ReturnListItems(items);
            if (listitems.Length > 0)
            {
                this.Form.alermType.ListItems = listitems.Substring(0, listitems.Length - 1);
            }
        }

        /// <summary>
        /// Builds a comma-terminated list such as "0=A,1=B," from the entries whose value is true,
        /// numbered in enumeration order; null input or no true entry gives an empty string.
        /// </summary>
        private string ReturnListItems( Dictionary<string,bool> items){
            if (items == null) 
                return "";
            int i = 0;
            string listItem = ""; //页签名称
            foreach (KeyValuePair<string, bool> item in items){
                // Skipped entries use up no number, so the indices stay contiguous and line up
                // with RadioButtonList.SelectedIndex.
                if(!item.Value) continue;
                listItem += i + "=" + item.Key + ",";
                i++;
            }
            return listItem;   
        }
        #region 日程操作

        /// <summary>
        /// 增加日程
        /// </summary>
        public void doAddButtonClick(object sender, SechedulerEventArgs e)
        {
            ScheduleAction frmAction = ObjectFactory.Create<ScheduleAction>(typeof(ScheduleAction));       //构建一个日程表对象
            DateTime clicktime = e.Date;                                             //获取点击的时间
            // Passes the clicked date and an empty id, whereas doUpdateButtonClick passes an
            // existing SchedulerId.
            frmAction.PageParams["date"] = clicktime;
            frmAction.PageParams["view"] = 0;
            frmAction.PageParams["oa"] = 0;
            frmAction.PageParams["id"] = "";
            // Subscribed before the dialog opens; on Ok the dialog's needRefresh field decides
            // between reloading the whole list and adding only the returned record.
            frmAction.Form.Ok += delegate(Object sender1, CancelEventArgs e1)
                {
                    //如果是刷新日程表
                    if ((((EditControl)frmAction.Form.needRefresh).Value).ToString() == "1")
                    {
                        Form.scheduler.RefreshSchedulerList();
                    }
                    else//否则是添加日程
                    {
                        // scheduledata carries the new schedule as an IHashObject, which is
                        // appended to the control directly.
                        Form.scheduler.AddScheduler((IHashObject)((EditControl)frmAction.Form.scheduledata).Value);
                    }
                };
            // Opened modally with this form as owner.
            frmAction.ExecuteModal(this.Form);
        }
        /// <summary>
        /// 修改日程
        /// </summary>
        public void doUpdateButtonClick(object sender, SechedulerEventArgs e)
        {
            ScheduleAction frmAction = ObjectFactory.Create<ScheduleAction>(typeof(ScheduleAction));
            // On Ok, copies the edited title, time and hint into the clicked item and updates only
            // that item in the control.
            frmAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    IHashObject hashile = (IHashObject)((EditControl)frmAction.Form.scheduledata).Value;
                    e.Scheduler["title"] = hashile["title"];
                    e.Scheduler["scheduletime"] = hashile["scheduletime"];
                    e.Scheduler["hint"] = hashile["hint"];
                    this.Form.scheduler.UpdateScheduler(e.Scheduler);
                };
            // The dialog loads the existing schedule by the clicked item's SchedulerId.
            frmAction.PageParams["id"] = e.Scheduler["SchedulerId"];
            frmAction.PageParams["view"] = 0;
            frmAction.PageParams["oa"] = 0;
            frmAction.ExecuteModal();
        }

        #endregion

        public void DoTabChange(Object sender, EventArgs e)
        {
            // Dispatch is by tab caption text, so a caption changed in the layout no longer
            // matches any case and loads nothing.
            string tagName = ((PageControlBase)sender).SelectedTab.Caption;
            switch (tagName)
            {
                case "我的审核":
                    Service.ShowWaiting(this.Form, "请稍候...");
                    // The auditing list is fetched again on every switch to that tab and bound
                    // straight to the grid.
                    Service.AudtingBillChanageDataSource(delegate(IList result)
                        {
                            this.Form.myAuditingGrid.PagerDataSource = result;
                        });
            
                    break;
                case "超期应收应付":
                    //判断选择
                    DoRadioChange(Form.type, null);
                    break;
                case "订单报警":
                    //判断选择
                    DoOrderChange(this.Form.alermType, null);
                    break;
                case "库存报警":
                    DoStockAlermChange(this.Form.stockAlermType,null);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 删除日程操作
        /// </summary>
        public void doDelButtonClick(object sender, SechedulerEventArgs e)
        {
            //删除一个日程
            MessageBox.Confirm("您正要删除 " + e.Title + " ，本操作将永久删除该记录，请确认！",
                delegate(bool result)
                {
                    if (result)
                    {
                        // ShedulerID is converted to an int for the service call; a non-numeric
                        // value makes Convert.ToInt32 throw here.
                        int deleteId = Convert.ToInt32(e.ShedulerID);
                        Service.Delete(
                            deleteId, delegate(Boolean result1)
                            {
                                if (result1)
                                {
                                    // The item is removed from the control only after the server
                                    // reports success and the message is dismissed.
                                    MessageBox.Show("日程删除成功",
                                        delegate() { this.Form.scheduler.DeleteScheduler(e.Scheduler); });
                                }
                                else
                                {
                                    MessageBox.Show("日程删除失败");
                                }
                            });
                    }
                });
        }

        /// <summary>
        /// 操作需求单响应方法
        /// </summary>
        public void itemClick(object sender, SechedulerEventArgs e)
        {
            // Clicking an item opens the same add dialog, seeded with the event's date.
            doAddButtonClick(sender, e);
        }

        /// <summary>
        /// 是否打开即采用该页面
        /// </summary>
        public void DoClickOpen(object sender, EventArgs e){
            // Stores the checkbox state as 1 when checked and 0 otherwise; the empty callback
            // ignores the reply.
            Service.ChangePage_Update(((CheckBox)(sender)).IsChecked ? 1 : 0, delegate() { });
            
        }

        /// <summary>
        /// 打开审核单据
        /// </summary>
        public void DoRowDoubleClick(object sender, EventArgs e){
                // Uses the selected oaGrid row; its firstnode, typeid and id fields become query
                // parameters of the detail page.
                IHashObject data = ((DataGrid)this.Form.oaGrid).SelectedRowData;
                try
                {
                    // Script run on the hosting page sets the contentFrame columns and menupp
                    // rows, then loads the detail page into OAFrame.
                    HtmlPage.Window.Eval("window.top.document.getElementById('contentFrame').cols='0,*'");
                    HtmlPage.Window.Eval("window.parent.document.getElementById('menupp').rows='51,*'");
                    // Each value is URL-escaped, and TimeID is a random number from 0 to 9999998,
                    // so the URL differs between opens.
                    HtmlPage.Window.Eval(string.Format("window.top.document.getElementById('OAFrame').src='Oa/bbs_articledetailShow.asp?c={0}&s={1}&id={2}&PageNo=1&TimeID={3}'",
                        Uri.EscapeDataString(Convert.ToString(data["firstnode"])), Uri.EscapeDataString(Convert.ToString(data["typeid"])), Uri.EscapeDataString(Convert.ToString(data["id"])), new Random().Next(9999999).ToString()));
                }
                finally
                {
                }
        }

        public void DoMailRowDoubleClick(object sender, EventArgs e){
                // Same steps as DoRowDoubleClick, but reads the oaMail row and loads the inbox
                // mail detail page.
                IHashObject data = ((DataGrid)this.Form.oaMail).SelectedRowData;
                try
                {
                    HtmlPage.Window.Eval("window.top.document.getElementById('contentFrame').cols='0,*'");
                    HtmlPage.Window.Eval("window.parent.document.getElementById('menupp').rows='51,*'");
                    HtmlPage.Window.Eval(string.Format("window.top.document.getElementById('OAFrame').src='Oa/BBS_PersonalMailDetail.asp?&Return=InBox&c={0}&s={1}&id={2}&PageNo=1&TimeID={3}'",
                        Uri.EscapeDataString(Convert.ToString(data["firstnode"])), Uri.EscapeDataString(Convert.ToString(data["typeid"])), Uri.EscapeDataString(Convert.ToString(data["id"])), new Random().Next(9999999).ToString()));
                }
                finally
                {
                }
        }

        /// <summary>
        /// 应收应付超期款项
        /// </summary>
        public void DoRadioChange(object sender, EventArgs e)
        {
            // ListItems such as "0=超期应收款,1=超期应付款" is split on commas, SelectedIndex picks one
            // pair, and the text after '=' is the caption the switch tests.
            string[] strArray = ((RadioButtonList)(sender)).ListItems.Split(',');
            string tagName = strArray[((RadioButtonList)(sender)).SelectedIndex];
            string[] str = tagName.Split('=');
            switch (str[1])
            {
                // Only the receivable caption runs the receivable query; any other caption,
                // including the payable one, falls to the default payable query.
                case "超期应收款":
                    Service.ShowWaiting(this.Form, "请稍候...");
                    // Both queries pass this page's PageParams and hand the returned list to a
                    // binder object created with this action.
                    Service.overdueArDataSource(
                        base.PageParams,
                        delegate(IList result)
                        {
                            overdueMoneyAr overdue = new overdueMoneyAr(this);
                            overdue.SetDatasource = result;
                            overdue.DataSourceBinding();
                        });
                    break;
                default:
                    Service.ShowWaiting(this.Form, "请稍候...");
                    Service.overdueApDataSource(
                        base.PageParams,
                        delegate(IList result)
                        {
                            overdueMoneyAp overdue = new overdueMoneyAp(this);
                            overdue.SetDatasource = result;
                            overdue.DataSourceBinding();
                        });
                    break;
            }
        }
        /// <summary>
        /// 库存上下限报警
        /// </summary>
        public void StockAlerm(string ktypeid){
            // Binds stock alerts for the given ktypeid straight into stockGrid instead of through
            // a binder object.
            Service.ShowWaiting(this.Form, "请稍候...");
            Service.StockAlermUpAndDownDataSource(ktypeid, delegate(IList result)
            {
                this.Form.stockGrid.PagerDataSource = result;
            });
        }
        
        //订单报警
        /// <summary>
        /// 订单报警
        /// </summary>
        public void DoOrderChange(object sender, EventArgs e)
        {
            string[] strArray = ((RadioButtonList)(sender)).ListItems.Split(',');
            string tagName = strArray[((RadioButtonList)(sender)).SelectedIndex];
            string[] str = tagName.Split('=');
            // An empty alermDay box counts as 0 days; otherwise its value is converted with
            // Convert.ToInt32.
            int alermday = ((EditControl)this.Form.alermDay).Value != null ? Convert.ToInt32(((EditControl)this.Form.alermDay).Value) : 0;
            switch (str[1])
            {
                // Only the purchase caption runs the purchase query; every other caption,
                // including the sale one, runs the sale query.
                case "采购订单报警":
                    Service.ShowWaiting(this.Form, "请稍候...");
                    Service.BuyOrderAlerm(alermday, delegate(IList result)
                    {
                        BuyorderAlerm Order = new BuyorderAlerm(this);
                        Order.SetDatasource = result;
                        Order.DataSourceBinding();
                    });
                    break;
                default:
                    Service.ShowWaiting(this.Form, "请稍候...");
                    Service.SaleOrderAlerm(alermday, delegate(IList result)
                    {
                        SaleorderAlerm Order = new SaleorderAlerm(this);
                        Order.SetDatasource = result;
                        Order.DataSourceBinding();
                    });
                    break;
            }
        }
        /// <summary>
        /// 库存报警
        /// </summary>
        public void DoStockAlermChange(object sender, EventArgs e)
        {
            string[] strArray = ((RadioButtonList)(sender)).ListItems.Split(',');
            string tagName = strArray[((RadioButtonList)(sender)).SelectedIndex];
            string[] str = tagName.Split('=');
            // Unlike the other radio handlers there is no default branch, so an unrecognized
            // caption runs no query.
            switch (str[1])
            {
                case "库存上限报警":
                    Service.ShowWaiting(this.Form, "请稍候...");
                    // The stockSelect value is passed as a string filter to both the upper and the
                    // lower limit query.
                    Service.AlarmUpDataSource(((EditControl)this.Form.stockSelect).Value.ToString(), delegate(IList result)
                        {
                            StockAlertUpMenu Alert = new StockAlertUpMenu(this);
                            Alert.SetDatasource = result;
                            Alert.DataSourceBinding();
                        });
                    break;
                case "库存下限报警":
                    Service.ShowWaiting(this.Form, "请稍候...");
                    Service.AlarmDownDataSource(((EditControl)this.Form.stockSelect).Value.ToString(), delegate(IList result)
                    {
                        StockAlertDownMenu Alert = new StockAlertDownMenu(this);
                        Alert.SetDatasource = result;
                        Alert.DataSourceBinding();
                    });
                    break;
            }
        }
        /// <summary>
        /// 订单延迟报警操作
        /// </summary>
        public void DoDelayAlert(object sender,EventArgs e) {
            // Hands the delay step to J_SaleOrderAlertBaseAction together with the order grid; its
            // callback reloads the order list under the current alert type.
            J_SaleOrderAlertBaseAction action = ObjectFactory.Create<J_SaleOrderAlertBaseAction>(typeof(J_SaleOrderAlertBaseAction));
            action.DelayAlertFun(sender, e, this.Form.orderGrid, delegate {
                this.DoOrderChange(this.Form.alermType, null);
            });
        }
        /// <summary>
        /// 订单取消报警操作
        /// </summary>
        public void doCancelAlert(object sender, EventArgs e){
            IHashObject pdata = this.Form.orderGrid.SelectedRowData;
            // Nothing happens when no order row is selected.
            if (pdata == null) return;

            IHashObject param = new HashObject();
            param["billnumberid"] = pdata["billnumberid"];
            Int32 alermday = this.Form.alermDay.Value != null ? Convert.ToInt32(this.Form.alermDay.Value) : 0;
            // Only billnumberid is sent; the reply's msg text is shown after the bill code.
            new J_SaleOrderAlertBaseServiceProxy().CancelAlertSave(param, delegate(IHashObject result)      { 
                MessageBox.Show("订单【" + pdata["billcode"].ToString() + "】" + result["msg"].ToString(),delegate{ 
                    // A re value of 0 reloads the order list once the message is closed; any other
                    // value leaves the list as it is.
                    if(result.GetValue<int>("re") == 0){
                        this.DoOrderChange(this.Form.alermType, null);
                    }
                }); 
            });
        }
        /// <summary>
        /// 订单重设报警操作
        /// </summary>
        public void doResetAlert(object sender,EventArgs e) {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(ResetAlertBaseAction));
            // The type is "sale" only when the radio text equals the sale caption; any other text,
            // including the purchase caption, gives "buy". The other filters all start empty.
            action.PageParams["type"] = this.Form.alermType.Text == "销售订单报警" ? "sale" : "buy";
            action.PageParams["stypeid"] = "";
            action.PageParams["startdate"] = "";
            action.PageParams["enddate"] = "";
            action.PageParams["reachdate"] = "";
            action.PageParams["btypeid"] = "";
            action.PageParams["etypeid"] = "";
            action.PageParams["ktypeid"] = "";
            action.PageParams["billCode"] = "";
            action.ExecuteModal(this.Form);
            // Reloads the order list when the reset dialog closes, whatever happened inside it.
            action.Form.Closed += delegate(object s1, EventArgs e1)
            {
                this.DoOrderChange(this.Form.alermType, null);
            };
        }

        public void DoStockChange(object sender, EventArgs e) {
            // Reruns the stock alert query for the stock alert type currently selected.
            DoStockAlermChange(this.Form.stockAlermType, null);
        }
        /// <summary>
        /// SMS发送
        /// </summary>
        public void doSendmessage(object sender, EventArgs e) {
            // A null telList value becomes an empty string, and the comma-separated text becomes
            // one entry per number.
            string[] telNumber = ((object)(((EditControl)this.Form.telList).Value) ?? (object)"").ToString().Split(',');
            object sendMeg = ((object)(((EditControl)this.Form.msgContext).Value) ?? (object)"");
            foreach (var item in telNumber) {
                // Every entry must pass checkModel, so an empty box or a trailing comma produces
                // an empty entry that is reported as a wrong number.
                UIUtils.CheckError(!checkModel(item), "手机号码输入错误!");
            }
            UIUtils.CheckError(telNumber.Length <= 0, "手机号码不能为空!");
            UIUtils.CheckError(string.IsNullOrEmpty(sendMeg.ToString()), "发送内容不能为空!");
            try
            {
                // The number text goes to sendMessage as entered; a result equal to "" takes the
                // sent branch and clears both inputs, any other result takes the not-sent branch.
                if (CarpaClient.Common.SendMessage.sendMessage(((object)(((EditControl)this.Form.telList).Value) ?? (object)"").ToString(), sendMeg.ToString()) == "")
                {
                    ((EditControl)this.Form.telList).Text = "";
                    ((EditControl)this.Form.msgContext).Text = "";
                    UIUtils.CheckAlert(true, "短信已发出!");
                }
                else {
                    UIUtils.CheckAlert(true, "短信未发出!");
                }
            }
            catch
            {
                // An exception thrown while sending is reported as a send failure instead of
                // propagating.
                UIUtils.CheckAlert(true, "短信发送失败!");
            }
        }
        
        /// <summary>
        /// 判断电话号码是否正确
        /// </summary>
        public bool checkModel(string str)
        {
            // Accepts exactly 11 characters, each matching [0-9]: "13800138000" passes, while
            // "1380013800" (10 characters) and "1380013800a" fail.
            if (str.Length != 11)
                return false;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[0-9]");
            char[] a = str.ToCharArray();
            foreach (char x in a)
            {
                if (!reg.Match(x.ToString()).Success)
                    return false;
            }
            return true;
        }

        public void DoAlermDayEnterPress(object sender, EnterPressEventArgs e) {
            // Pressing Enter in the day box reruns the order query with the new day count.
            this.DoOrderChange(this.Form.alermType, e);
        }



        /// <summary>
        /// 停止付款 收款
        /// </summary>
        public void DoStopClick(object sender,EventArgs e){
            // The button's Tag picks the side: "Ap" uses the pay detail action, any other tag the
            // receive detail action.
            switch (((Button)sender).Tag.ToString()){
                case "Ap"://付款
                    OutDatePayDetailAction act = ObjectFactory.Create<OutDatePayDetailAction>(typeof(OutDatePayDetailAction));
                    // The action reports an int code; 0 shows success and reloads the overdue list
                    // after the message, any other code shows the failure message.
                    act.StopFun(sender, e, this.Form.overdueGrid, delegate(int r)
                    {
                        if (r == 0) MessageBox.Show("停止单据付款成功", delegate
                        {
                            this.DoRadioChange(this.Form.type, null );
                        });
                        else
                            UIUtils.CheckError(true,"停止单据付款失败！");
                    });

                    break;
                default://收款
                    OutDateGetDetailAction act1 = ObjectFactory.Create<OutDateGetDetailAction>(typeof(OutDateGetDetailAction));
                    act1.StopFun(sender, e, this.Form.overdueGrid, delegate(int r)
                    {
                        if (r == 0) MessageBox.Show("停止单据收款成功", delegate
                        {
                            this.DoRadioChange(this.Form.type, null);
                        });
                        else
                            UIUtils.CheckError(true, "停止单据收款失败！");
                    });
                    break;
            }
        }

        /// <summary>
        /// 取消付款，收款
        /// </summary>
        public void DoClearClick(object sender, EventArgs e)
        {
            switch (((Button)sender).Tag.ToString())
            {
                case "Ap"://付款
                    OutDatePayDetailAction act = ObjectFactory.Create<OutDatePayDetailAction>(typeof(OutDatePayDetailAction));
                    // Here -1 gets its own message saying the bill has no payment term; any other
                    // nonzero code shows the stop-failure text.
                    act.QxFun(sender, e, this.Form.overdueGrid, delegate(int r)
                    {
                        if (r == 0) MessageBox.Show("取消单据付款成功", delegate
                        {
                            this.DoRadioChange(this.Form.type, null );
                        });
                        else
                            if (r == -1) UIUtils.CheckError(true, "该单据无付款期限！");
                            else
                                UIUtils.CheckError(true, "停止单据付款失败！");
                    });

                    break;
                default://收款
                    OutDateGetDetailAction act1 = ObjectFactory.Create<OutDateGetDetailAction>(typeof(OutDateGetDetailAction));
                    // Same codes for receivables: 0 reloads the overdue list after the message, -1
                    // reports a bill without a receiving term, other codes show a failure.
                    act1.QxFun(sender, e, this.Form.overdueGrid, delegate(int r)
                    {
                        if (r == 0) MessageBox.Show("取消单据收款成功", delegate
                        {
                            this.DoRadioChange(this.Form.type, null);
                        });
                        else
                            if (r == -1) UIUtils.CheckError(true, "该单据无收款期限！");
                            else
                                UIUtils.CheckError(true, "停止单据收款失败！");
                    });
                    break;
            }
        }
    }
}
