/*
 * Drives the receivable/payable detail-ledger reconciliation report. Initialize builds the title,
 * zero-value button state, date range and opening-balance captions from PageParams. Flag "a"
 * selects receivable wording, grid config 1 and receivable permissions, and any other flag selects
 * the payable ones. Row rendering colours text from each row's redword, and shades team-number
 * rows only while the zlye column is visible, which doSortTeamNo toggles. Setting or deleting a
 * team number goes through a dialog and then a Service call, and a non-zero result is shown
 * through codes and names. doQuery reopens the condition dialog, merges its values into PageParams
 * and fetches opening balances, and only then refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Carpa.Net;

namespace CarpaClient.Account
{
    public class ArApCx_DetailQhAction : ReportBasePager<ArApCx_DetailQhForm, CarpaServer.Account.Proxy.ArApCx_DetailQhServiceProxy>
    {
        /// <summary>
        /// Parallel lists for ShowAlertMessage. Split on ASCII commas, they give three codes and
        /// three messages, because the second message uses a full-width comma and stays whole. Keep
        /// the two lists at the same count when adding entries.
        /// </summary>
        string codes = "1,2,100";
        string names = "设置组号发生错误,没有单据可以新增、删除组号或者选择的是维修或会员类单据或固定资产类单据，请重试,此类单据不能设置组号";
        public ArApCx_DetailQhAction(ArApCx_DetailQhForm form) : base(form) { }
        #region Implements
        public ArApCx_DetailQhAction() { }
        protected override ArApCx_DetailQhForm CreateForm()
        {
            return GamlReader.LoadForm<ArApCx_DetailQhForm>("Account/ArApCx_DetailQh.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
            ini();
            AppUtils.PrintButtonVisible(Form.btnPrint);//给打印授权
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // The receivable side (flag "a") has three outcomes. ardis or apdis get the
            // per-counterparty print permission, account gets the account time query permission,
            // and anything else, including an empty form value, gets the general one. The payable
            // side has no account case, so form "account" there falls to LIMIT_PAY_SEARCH_PRINT.
            if (PageParams.GetValue<string>("flag") == "a")
            {
                var form = PageParams.GetValue<string>("form", "");
                if (form == "ardis" || form == "apdis")
                    return Limit.LIMIT_GATHERING_SEARCH_STYPE_PRINT;
                else if (form == "account")
                    return Limit.LIMIT_ACCOUNT_TIME_QUERY_PRINT;
                else
                    return Limit.LIMIT_GATHERING_SEARCH_PRINT;
            }
            else
            {
                var form = PageParams.GetValue<string>("form", "");
                if (form == "ardis" || form == "apdis")
                    return Limit.LIMIT_PAY_SEARCH_STYPE_PRINT;
                else
                    return Limit.LIMIT_PAY_SEARCH_PRINT;
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Same branching as PrintLimit but with the export permissions; keep both methods in
            // step when adding a form value.
            if (PageParams.GetValue<string>("flag") == "a")
            {
                var form = PageParams.GetValue<string>("form", "");
                if (form == "ardis" || form == "apdis")
                    return Limit.LIMIT_GATHERING_SEARCH_STYPE_EXPORT;
                else if (form == "account")
                    return Limit.LIMIT_ACCOUNT_TIME_QUERY_EXPORT;
                else
                    return Limit.LIMIT_GATHERING_SEARCH_EXPORT;
            }
            else
            {
                var form = PageParams.GetValue<string>("form", "");
                if (form == "ardis" || form == "apdis")
                    return Limit.LIMIT_PAY_SEARCH_STYPE_EXPORT;
                else
                    return Limit.LIMIT_PAY_SEARCH_EXPORT;
            }
        }
        #endregion

        #region Private Method
        private void ini()
        {
            //标题
            HandTitle();

          
            HandReadWordControl();

            //日期
            Form.startdate.Text = PageParams.GetValue<string>("startdate");
            Form.enddate.Text = PageParams.GetValue<string>("enddate");
            //期初余额
            Form.pretext.Text = "上期本币结存：";
            // Each opening-balance total gets the same caption as its label in ReportField: local
            // currency first (pretotal), then original currency (npretotal). doQuery later fills
            // their text.
            Form.pretotal.ReportField = "上期本币结存：";
            Form.npretext.Text = "上期原币结存：";
            Form.npretotal.ReportField = "上期原币结存：";
            //公司名称
            Form.cfullname.Text = PageParams.GetValue<string>("cfullname", string.Empty);
        }

        /// <summary>
        /// 处理红字和零值控制
        /// </summary>
        private void HandReadWordControl()
        {
            // showredword 1 means zero rows are currently shown, matching doShowZeroQty, so the
            // visible button offers to hide them. For 0 or a missing value the layout's own button
            // visibility stays.
            int showredword = PageParams.GetValue<int>("showredword", 0);
            if (showredword == 1)
            {
                Form.btnHiddenZero.IsVisible = true;
                Form.btnShowZero.IsVisible = false;
            }
        }

        /// <summary>
        /// 处理标题
        /// </summary>
        private void HandTitle()
        {
            // Example: flag "a", includepre true and form "ardis" give "往来单位应收明细账-往来对账（包含预收）",
            // while flag "b", includepre false and form "account" give "应付明细账-往来对账". A missing
            // flag counts as "a" here.
            string title = PageParams.GetValue<string>("flag", "a") == "a" ? "应收明细账-往来对账" : "应付明细账-往来对账";
            bool includepre = PageParams.GetValue<bool>("includepre", false);
            if (includepre != false)
                title += PageParams.GetValue<string>("flag", "a") == "a" ? "（包含预收）" : "（包含预付）";
            var header = "";
            var form = PageParams.GetValue<string>("form", "");
            if (form == "ardis" || form == "apdis")
                header = "往来单位";
            title = header + title;
            Form.Title = title;
            Form.lblTitle.Text = title;
        }
        #endregion

        public void doShowBill(object sender, EventArgs e)
        {

            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);

        }

        /// <summary>
        /// 设置提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender,e);
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // redword "2" makes the text red, "1" makes it blue, and anything else leaves the
            // default colour. The background uses bgColor only when the row has a teamno and the
            // zlye column is visible; otherwise it is cleared, so leaving team-number order
            // removes the shading. Every row must carry a non-null bgColor, since ToString is
            // called on it before any check.
            IHashObject rowData = e.RowData;
            Column column=Form.grid.Columns["zlye"];
            //设置红字和蓝字、设置显示组号背景色
            string redword = rowData.GetValue<string>("redword");//取出红字字段类型
            string bgColor = rowData["bgColor"].ToString();//取出后台设置的背景色
            if (redword == "2")//如果是红字
                e.TextColor = "red";
            else if (redword == "1")
                e.TextColor = "blue";

            if (rowData["teamno"]!=null&&column.IsVisible)
                e.BackColor = bgColor;
            else
                e.BackColor = "";
        }

      
        /// <summary>
        /// 隐藏零值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // Requests with showredword "0" and swaps the buttons only inside the refresh
            // callback, so the visible button changes together with the reloaded data.
            // doShowZeroQty is the mirror case with "1".
            IHashObject queryParam = Form.grid.Pager.QueryParams.Clone();
            queryParam["showredword"] = "0";

            Form.grid.Pager.Refresh(queryParam, delegate
            {
                SwitchToShowZeroButton();
            });
        }

        /// <summary>
        /// 显示零值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject queryParam = Form.grid.Pager.QueryParams.Clone();
            queryParam["showredword"] = "1";
            Form.grid.Pager.Refresh(queryParam, delegate
            {
                SwitchToHiddenZeroButton();
            });

        }

         /// <summary>
        /// 删除组号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelTeamNo(object sender, EventArgs e)
        {
            IHashObject data;
            string titleName;
            data = Form.grid.SelectedRowData;
            // Nothing happens without a selected row. The dialog's first value picks the flag sent
            // to the service: 0 becomes "2" and any other value becomes "1". The row's billtype,
            // billnumberid and id identify the entry. Result 0 shows a success message and
            // refreshes the grid; any other code is looked up in codes and names.
            if (null == data)
                return;
            titleName = "删除组号";
            CommonHelper.ShowAccountTeamNo(titleName, delegate(int value_r, string teamno_r)
            {
                int flag = 1;
                if (value_r == 0)
                    flag = 2;
                Service.DelTeamNo(data.GetValue<string>("billtype"), data.GetValue<string>("billnumberid"),data.GetValue<string>("id"), flag.ToString(), delegate(int r)
                {
                    if (r == 0)//成功
                       new MessageBoxDelegate().doMessageBoxRefreshGrid("删除组号成功！",Form.grid);
                    else
                        new ShowAlertMessage(r, codes, names).doShowMessage();
                });
            });

        }

        /// <summary>
        /// 设置组号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSetTeamNo(object sender, EventArgs e)
        {
            IHashObject data;
            string titleName;
            data = Form.grid.SelectedRowData;
            // Same flow as doDelTeamNo, except that the team number entered in the dialog
            // (teamno_r) is also sent to AddTeamNo.
            if (null == data)
                return;
            titleName = "设置组号";
            CommonHelper.ShowAccountTeamNo(titleName, delegate(int value_r, string teamno_r)
            {
                int flag = 1;
                if (value_r == 0)
                    flag = 2;
                Service.AddTeamNo(data.GetValue<string>("billtype"), data.GetValue<string>("billnumberid"), data.GetValue<string>("id"), flag.ToString(),teamno_r, delegate(int r)
                {
                    if (r == 0)//成功
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("设置组号成功！", Form.grid);
                    else
                        new ShowAlertMessage(r, codes, names).doShowMessage();
                });
            });
        }

        /// <summary>
        /// 组号排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSortTeamNo(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountTeamNoSortAction));

            // When the sort dialog's Ok fires, the chosen radvalue becomes the pager's orderby and
            // the grid reloads with it. Example: radvalue "teamno" in foreign-currency mode shows
            // both zlye and nzlye, and any other value hides both.
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                var queryParams = Form.grid.Pager.QueryParams.Clone();
                var formParams =action.Form.FormParams;
                queryParams["orderby"] = formParams["radvalue"];
                // The zlye balance column follows the sort choice alone. It also decides whether
                // doRowRendering colours rows.
                Form.grid.Columns["zlye"].IsVisible = formParams["radvalue"].ToString()=="teamno";
                // The nzlye column is shown only for team-number order in foreign-currency mode.
                Form.grid.Columns["nzlye"].IsVisible = formParams["radvalue"].ToString()=="teamno"&& SysData.IsForeignCurrency;
                Form.grid.Pager.Refresh(queryParams);
            };
        }

        /// <summary>
        /// 维护对帐说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDz(object sender, EventArgs e)
        {
            IHashObject queryParam = Form.grid.Pager.QueryParams.Clone();
            // Runs only when the current query has a non-empty typeid, which is passed to the
            // explanation dialog as btypeid.
            if (queryParam["typeid"].ToString() == "")
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountDzsmAction));
            action.PageParams["btypeid"] = queryParam["typeid"];
            action.ExecuteModal();
        }

  
       

        /// <summary>
        /// 表格表格头设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoading(object sender, EventArgs e)
        {
            //grid表格头设置 应收-明细账为1、应付-明细账为2
            Form.grid.ConfigID = PageParams["flag"].ToString()=="a"?1:2;
        }


        public void doQuery(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            PageParams.CopyTo(pageParams);
            // The condition dialog gets a separate hash built from PageParams plus notre = 1, so
            // that flag is not written into this page's PageParams directly.
            pageParams["notre"] = 1;
            //往来账
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApQuryInputAction));
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                Form.startdate.Text = data.GetValue<string>("startdate");
                Form.enddate.Text = data.GetValue<string>("enddate");
                // These two copies merge the dialog's values into PageParams and bring the page's
                // other parameters into data, so later dialogs and the grid query see the full
                // set.
                data.CopyTo(PageParams);
                PageParams.CopyTo(data);
                // showredword is dropped only from the request data, not from PageParams, before
                // the totals and grid queries.
                data.Remove("showredword");
                Service.GetPreArApTotal(data, delegate(IHashObject retVal)
                {
                    // Totals are formatted to two decimals, and the formatted text, not the raw
                    // value, goes into data as pretotal and npretotal. The grid refresh waits for
                    // this callback, so it carries the new opening balances.
                    Form.pretotal.Text = AppUtils.FormatNumberZero(retVal.GetValue<string>("PreTotal", string.Empty), 2);
                    Form.npretotal.Text = AppUtils.FormatNumberZero(retVal.GetValue<string>("nPreTotal", string.Empty), 2);
                    data["pretotal"] = Form.pretotal.Text;
                    data["npretotal"] = Form.npretotal.Text;
                    //再加载参数
                    GridPagerRefresh.doGridPagerRefresh(data,null,null, Form.grid);
                });

              
            };
        }

        private void SwitchToShowZeroButton()
        {
            // Zeros are hidden, so only the show-zero button is offered.
            Form.btnHiddenZero.IsVisible = false;
            Form.btnShowZero.IsVisible = true;
        }

        private void SwitchToHiddenZeroButton()
        {
            // Zeros are shown, so only the hide-zero button is offered.
            Form.btnHiddenZero.IsVisible = true;
            Form.btnShowZero.IsVisible = false;
        }
    }
}
