/*
 * Shows a dashboard of business totals for the current day, month or year, with links to two
 * detailed reports. Initialize sizes the form from the host width. doFormLoaded, RefreshData and
 * doChangeCategory all lead into GetDataAndRefresh, which turns the shared btnFlag period selector
 * into start and end dates and issues two service queries whose callbacks fill the labels.
 * GoToReport1 and GoToReport2 first check a permission, then build the same date range from
 * btnFlag and open the profit-and-loss or inventory summary page as an MDI window.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Account;
using CarpaClient.Plug;
using CarpaClient.Report;
using CarpaServer.NavUrl.Proxy;
using System.Windows;

namespace CarpaClient.NavUrl
{
	public class A8NavBusinessAction : PageAction<A8NavBusinessForm, A8NavBusinessServiceProxy>
	{
        /// <summary>
        /// Period selector shared by every query and report jump: 1 means today, 2 means the
        /// current calendar month, and any other value takes the current-year branch. It starts at
        /// 1, so the first load shows today's figures.
        /// </summary>
        public int btnFlag =1;
        public A8NavBusinessAction(A8NavBusinessForm form) : base(form) { }
        public A8NavBusinessAction() { }
        protected override A8NavBusinessForm CreateForm()
        {
            return GamlReader.LoadForm<A8NavBusinessForm>("NavUrl/A8NavBusiness.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The layout depends on the showIcon page parameter (read as 1 when absent) and on
            // whether the server context's alarm entry is "1". For example, with a host width of
            // 1400, showIcon 1 and alarm "1", the form and panel get 1030 and the spacer gets 1030
            // - 438 = 592.
            if(PageParams.GetValue<int>("showIcon",1)==1){
                if (ServerContext["alarm"].ToString()=="1")
                {
                    Form.Width = UIUtils.ApplicationHostSize.Width - 180 - 170-20;
                    Form.NavBusinessVPanel.Width = Form.Width;
                    Form.HsPacer.Width = Form.NavBusinessVPanel.Width - 438;
                }
                else
                {
                    Form.Width = UIUtils.ApplicationHostSize.Width - 180 - 20;
                    Form.NavBusinessVPanel.Width = Form.Width - 6;
                    Form.HsPacer.Width = Form.NavBusinessVPanel.Width - 438;
                }
            }
            else
            {
                if (ServerContext["alarm"].ToString() == "1")
                {
                    // In this branch the spacer is measured from the form width, not the panel
                    // width. With a host width of 1400 the form is 1338, the panel 1171 and the
                    // spacer 713.
                    Form.Width = UIUtils.ApplicationHostSize.Width - 62;
                    Form.NavBusinessVPanel.Width = Form.Width - 167;
                    Form.HsPacer.Width = Form.Width - 625;
                }
                else
                {
                    Form.Width = UIUtils.ApplicationHostSize.Width - 62;
                    Form.NavBusinessVPanel.Width = Form.Width - 3;
                    Form.HsPacer.Width = Form.NavBusinessVPanel.Width - 438;
                }
            }
            #region 金额显示控制
            // This runs after every width branch, so when SysData.IfSType is false the spacer ends
            // up 150 wider than computed above, e.g. 592 becomes 742.
            if (!SysData.IfSType)
            {
                Form.HsPacer.Width = Form.HsPacer.Width + 150;
            }
            #endregion
        }

        #region 切换金额统计条件
        public void doChangeCategory(object sender, EventArgs e)
        {
            // The form data is captured before the flag changes; GetDataAndRefresh then stamps it
            // with the new period's dates.
            IHashObject obj = Form.SaveData();
            // The sender is cast to Button, so this handler can only be wired to buttons. The
            // clicked button is highlighted here, and GetDataAndRefresh resets the other two.
            var btn = (Button)sender;
            btn.BackColor = "#237cdf";
            btn.TextColor = "#f2f5f7";
            // Buttons are identified by their captions (today, this month, this year). Clicking a
            // button with any other caption highlights it but leaves btnFlag unchanged and runs no
            // query.
            if (btn.Text.ToString() == "本日")
            {
                btnFlag = 1;
                GetDataAndRefresh(obj);
            }
            if (btn.Text.ToString() == "本月")
            {
                btnFlag = 2;
                GetDataAndRefresh(obj);
            }
            if (btn.Text.ToString() == "本年")
            {
                btnFlag = 3;
                GetDataAndRefresh(obj);
            }
        }
         #endregion
        #region 获取金额统计数据并刷新
        /// <summary>
        /// Adds startdate, enddate and year to the caller's object in place, then sends that same
        /// object to both queries. Each branch also clears the highlight of the two period buttons
        /// it does not select.
        /// </summary>
        public void GetDataAndRefresh(IHashObject Obj)
        {
            DateTime date;
            date= DateTime.Now;
            if (btnFlag == 1)
            {
                // Both ends of the day range come from AppUtilsClient.GetCruDate, so start and end
                // are the same date. The year key always comes from the local clock.
                Obj["startdate"] = string.Format("{0:d}", AppUtilsClient.GetCruDate());
                Obj["enddate"] = string.Format("{0:d}", AppUtilsClient.GetCruDate());  
                Obj["year"]= DateTime.Now.Year;
                Form.month.BackColor = string.Empty;
                Form.month.TextColor = "#333333";
                Form.year.BackColor = string.Empty;
                Form.year.TextColor = "#333333";
                this.Service.EnableShowWaiting = false;
                // Query1 returns the income, expense and profit totals, and its callback writes
                // them as strings straight into the labels, in whatever format the service
                // returns.
                Service.Query1(Obj, (hashData) =>
                { 
                //营业收入
                Form.shourutotal.Text = hashData.GetValue<string>("shourutotal");
                //营业支出
                Form.zhichutotal.Text = hashData.GetValue<string>("zhichutotal");
                //营业利润
                Form.liruitotal.Text = hashData.GetValue<string>("liruitotal");
                });
                this.Service.EnableShowWaiting = false;
                // Query2 fills the quantity and amount pairs for sales, purchases and stock. The
                // two queries are issued back to back, and each callback updates only its own
                // labels, so their completion order does not change the result.
                Service.Query2(Obj, (hashData2) =>
                {
                //销售金额
                Form.outqty.Text = hashData2.GetValue<string>("outqty");
                Form.outtotal.Text = hashData2.GetValue<string>("outtotal");
                //采购金额
                Form.inqty.Text = hashData2.GetValue<string>("inqty");
                Form.intotal.Text = hashData2.GetValue<string>("intotal");
                //存货
                Form.bqcqty.Text = hashData2.GetValue<string>("bqcqty");
                Form.bqctotal.Text = hashData2.GetValue<string>("bqctotal");
                });
            }
            else if(btnFlag==2)
            {
                // The value is already a yyyy-MM-dd string, so the {0:d} wrapper passes it through
                // unchanged. The first of the month plus one month minus one day gives the month's
                // last day, e.g. the 29th for February in a leap year.
                Obj["startdate"] = string.Format("{0:d}", new DateTime(date.Year, date.Month, 1).ToString("yyyy-MM-dd"));
                Obj["enddate"] = string.Format("{0:d}", new DateTime(date.Year, date.Month, 1).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd"));
                Obj["year"] = DateTime.Now.Year;
                Form.day.BackColor = string.Empty;
                Form.day.TextColor = "#333333";
                Form.year.BackColor = string.Empty;
                Form.year.TextColor = "#333333";
                this.Service.EnableShowWaiting = false;
                Service.Query1(Obj, (hashData) =>
                {
                //营业收入
                Form.shourutotal.Text = hashData.GetValue<string>("shourutotal");
                //营业支出
                Form.zhichutotal.Text = hashData.GetValue<string>("zhichutotal");
                //营业利润
                Form.liruitotal.Text = hashData.GetValue<string>("liruitotal");
                });
                this.Service.EnableShowWaiting = false;
                Service.Query2(Obj, (hashData2) =>
                {
                //销售金额
                Form.outqty.Text = hashData2.GetValue<string>("outqty");
                Form.outtotal.Text = hashData2.GetValue<string>("outtotal");
                //采购金额
                Form.inqty.Text = hashData2.GetValue<string>("inqty");
                Form.intotal.Text = hashData2.GetValue<string>("intotal");
                //存货
                Form.bqcqty.Text = hashData2.GetValue<string>("bqcqty");
                Form.bqctotal.Text = hashData2.GetValue<string>("bqctotal");
                });
            }
            else
            {
                Obj["startdate"] = string.Format("{0:d}", new DateTime(date.Year, 1, 1).ToString("yyyy-MM-dd"));
                // The first of next January minus one day is 31 December of the current year, so
                // the range covers the whole year.
                Obj["enddate"] = string.Format("{0:d}", new DateTime(date.Year+1, 1, 1).AddDays(-1).ToString("yyyy-MM-dd"));
                Obj["year"] = DateTime.Now.Year;
                Form.day.BackColor = string.Empty;
                Form.day.TextColor = "#333333";
                Form.month.BackColor = string.Empty;
                Form.month.TextColor = "#333333";
                this.Service.EnableShowWaiting = false;
                Service.Query1(Obj, (hashData) =>
                {
                //营业收入
                Form.shourutotal.Text = hashData.GetValue<string>("shourutotal");
                //营业支出
                Form.zhichutotal.Text = hashData.GetValue<string>("zhichutotal");
                //营业利润
                Form.liruitotal.Text = hashData.GetValue<string>("liruitotal");
                });
                this.Service.EnableShowWaiting = false;
                Service.Query2(Obj, (hashData2) =>
                {
                //销售金额
                Form.outqty.Text = hashData2.GetValue<string>("outqty");
                Form.outtotal.Text = hashData2.GetValue<string>("outtotal");
                //采购金额
                Form.inqty.Text = hashData2.GetValue<string>("inqty");
                Form.intotal.Text = hashData2.GetValue<string>("intotal");
                //存货
                Form.bqcqty.Text = hashData2.GetValue<string>("bqcqty");
                Form.bqctotal.Text = hashData2.GetValue<string>("bqctotal");
                });
            }

        }
         #endregion       
        #region 损益表报表跳转
        public void GoToReport1(object sender, EventArgs e)
        {
            // Without the profit-and-loss view permission, an error is shown and nothing is
            // opened.
            if (!Limit.LIMIT_PROFIT_SEARCH)
            {
                UIUtils.CheckError(true, "您没有【损益表】的查看权限！");
                return;
            }            
            IHashObject obj = Form.SaveData();
            DateTime date;
            date = DateTime.Now;
            // Applies the same period rules as GetDataAndRefresh, except that the day range here
            // is taken from DateTime.Now rather than GetCruDate.
            if (btnFlag == 1)
            {
                obj["startdate"] = string.Format("{0:d}", DateTime.Now.ToString("yyyy-MM-dd"));
                obj["enddate"] = string.Format("{0:d}", DateTime.Now.ToString("yyyy-MM-dd")); 
                obj["year"] = DateTime.Now.Year;
                var action = ObjectFactory.Create<PageAction>(typeof(Js_GainReportBaseAction));
                // PageParams is replaced by this object, so the report page receives the form data
                // plus startdate, enddate and year.
                action.PageParams = obj;
                
                action.ExecuteMDI();
            }
            else if (btnFlag == 2)
            {
                obj["startdate"] = string.Format("{0:d}", new DateTime(date.Year, date.Month, 1).ToString("yyyy-MM-dd"));
                obj["enddate"] = string.Format("{0:d}", new DateTime(date.Year, date.Month, 1).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd"));
                obj["year"] = DateTime.Now.Year;
                var action = ObjectFactory.Create<PageAction>(typeof(Js_GainReportBaseAction));
                action.PageParams = obj;
                
                action.ExecuteMDI();
            }
            else
            {
                obj["startdate"] = string.Format("{0:d}", new DateTime(date.Year, 1, 1).ToString("yyyy-MM-dd"));
                obj["enddate"] = string.Format("{0:d}", new DateTime(date.Year + 1, 1, 1).AddDays(-1).ToString("yyyy-MM-dd"));
                obj["year"] = DateTime.Now.Year;
                var action = ObjectFactory.Create<PageAction>(typeof(Js_GainReportBaseAction));
                action.PageParams = obj;
                
                action.ExecuteMDI();
            }
        }
        #endregion

        #region 进销存汇总报表跳转
        public void GoToReport2(object sender, EventArgs e)
        {
            // Without the inventory summary view permission, an error is shown and nothing is
            // opened.
            if (!Limit.LIMIT_GOODS_COLLECT_SEARCH)
            {
                UIUtils.CheckError(true, "您没有【进销存汇总表】的查看权限！");
                return;
            }     
            DateTime date;
            date = DateTime.Now;
            IHashObject obj = Form.SaveData(false, true);
            // The product, warehouse and staff filter keys are set to empty strings, strBdSp to 2
            // and showptypeinfo to 0. These fixed values override any form fields with the same
            // names. No year key is set for this report.
            obj["szPtypeId"] = "";
            obj["szKtypeId"] = "";
            obj["szEtypeId"] = "";
            obj["etypeid"]= "";
            obj["strBdSp"] = 2;
            obj["ptypeCategoryid"]= "";
            obj["showptypeinfo"] = 0;
            obj["ptypeid"]= "";
            obj["ktypeid"]= "";
            // Uses the same three-way period choice as the other methods, keyed on btnFlag.
            if (btnFlag == 1)
            {
                obj["startdate"] = string.Format("{0:d}", DateTime.Now.ToString("yyyy-MM-dd"));
                obj["enddate"] = string.Format("{0:d}", DateTime.Now.ToString("yyyy-MM-dd")); 
               
                var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.InOutStockTotalListAction));
                action.PageParams = obj;
                 
                    action.ExecuteMDI();
                
            }
            else if (btnFlag == 2)
            {
                obj["startdate"] = string.Format("{0:d}", new DateTime(date.Year, date.Month, 1).ToString("yyyy-MM-dd"));
                obj["enddate"] = string.Format("{0:d}", new DateTime(date.Year, date.Month, 1).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd"));
                var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.InOutStockTotalListAction));
                action.PageParams = obj;
                 
                    action.ExecuteMDI();
                
            }
            else
            {
                obj["startdate"] = string.Format("{0:d}", new DateTime(date.Year, 1, 1).ToString("yyyy-MM-dd"));
                obj["enddate"] = string.Format("{0:d}", new DateTime(date.Year + 1, 1, 1).AddDays(-1).ToString("yyyy-MM-dd"));
                var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.InOutStockTotalListAction));
                action.PageParams = obj;
                 
                    action.ExecuteMDI();
                 
            }
        }
        #endregion
        #region 刷新数据
         /// <summary>
         /// Re-queries with the period last chosen, because btnFlag is left as it is.
         /// </summary>
         public void RefreshData(object sender, EventArgs e)
         {
            IHashObject obj = Form.SaveData();

            GetDataAndRefresh(obj);
         }
         #endregion

         /// <summary>
         /// Runs the first query when the form loads. Since btnFlag starts at 1, the first figures
         /// shown are today's.
         /// </summary>
         internal void doFormLoaded(object sender, EventArgs e)
         {
             var obj = Form.SaveData();
             GetDataAndRefresh(obj);
         }

         
	}
}
