/*
 * Department profit-and-loss report whose per-department column groups are paged by a separate
 * column pager. Drill-down takes the department from the focused column, or from the current query
 * when the column has none. It then asks the user to confirm, asks for a date range, and opens the
 * department sales list in MDI. Other handlers either open a new instance of this report for a
 * history period picked in a dialog, or requery in place after the sub-unit and department picker
 * closes with OK.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Account;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;
using System.ComponentModel;

namespace CarpaClient.Account
{
    /// <summary>
    /// 「Js_DepartGainReport页面Action类」
    /// </summary>
    public class Js_DepartGainReportAction : ReportBasePager<Js_DepartGainReportForm, Js_DepartGainReportServiceProxy>
    {
        /// <summary>
        /// 显示明细时选中的部门（列名“字段|部门ID”中取出，或查询条件的部门），交给明细页
        /// </summary>
        private string dtypeid;
        /// <summary>
        /// Department name paired with dtypeid. It comes from the column name or the department
        /// text box.
        /// </summary>
        private string dfullname;
        public override void Initialize()
        {
            base.Initialize();
            Form.sfullname.IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_DEPARTMENT_SYBQUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_DEPARTMENT_SYBQUERY_PRINT;
        }
        #region 显示明细
        //显示明细
        public void doShowDetail(object sender, EventArgs e)
        {
            // The date dialog is created and prefilled with the report's hidden start and end
            // dates now, but it only opens after the user confirms.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
            Form currForm = action.Form;//需要查询明细账的开始、结束日期
            action.PageParams["startdate"] = Form.HiStartdate.Value;
            action.PageParams["enddate"] = Form.HiEnddate.Value;
            //取得选中的数据
            Column c = Form.grid.FocusedColumn;
            IHashObject data = Form.grid.SelectedRowData;
            // The codes are wrapped in commas so only a whole code matches. Usercode "03" builds
            // ",03," and is blocked; "031" builds ",031," and is not found, so it may drill down.
            string atypecode = ",03,032,5102,04,042,043,3131,";
            if (data == null) return;
            string atypeid = data["usercode"].ToString();
            //这些科目不能下钻
            if(atypecode.Contains(string.Format(",{0},",atypeid)))
            {
                UIUtils.CheckAlert(true, data["fullname"].ToString().Trim() + "科目不能查看明细！");
            }
            else
            {
                string str = "";
                this.dtypeid = "";
                this.dfullname = "";
                string fieldName = c.DataField;
                int length = 4;
                // A department column is named as label prefix, then department name, then "|",
                // then department ID. For "本期发生额Dept|12", dtypeid is "12". With the 5-character
                // prefix, "|" sits at index 9, so dfullname is Substring(5, 4), which is "Dept". A
                // "|" at index 0 counts as no ID.
                if (fieldName.IndexOf("|") > 0)
                {
                    this.dtypeid = fieldName.Substring(fieldName.IndexOf("|") + 1);
                }
                else
                {
                    this.dtypeid = "";
                }
                if (this.dtypeid == "")
                {
                    // With no ID in the column, the drill-down covers the departments in the
                    // current query. The ID comes from a clone of the pager's query parameters,
                    // and the name from the department text box.
                    str = "将会显示科目【" + data["fullname"].ToString().Trim() + "】在所查询部门中的明细单据\n\n是否确定继续 ？";
                    this.dtypeid = Form.grid.Pager.QueryParams.Clone().GetValue<string>("dtypeid");
                    this.dfullname = Form.dfullname.Text;

                }
                else
                {
                    // The prefix length depends on the column label: 4 for closing-amount columns,
                    // 5 for current-period amount columns. Any other prefix keeps 4.
                    if (fieldName.Substring(0, 4) == "期末金额")
                    {
                        length = 4;
                    }
                    else if (fieldName.Substring(0, 5) == "本期发生额")
                    {
                        length = 5;
                    }
                    this.dfullname = fieldName.Substring(length, fieldName.IndexOf("|") - length);
                    str = "将会显示科目【" + data["fullname"].ToString().Trim() + "】在部门【" + this.dfullname + "】中的明细单据\n\n是否确定继续 ？"; ;
                }

                // Nothing opens unless the user confirms. After that the date dialog opens
                // modally, and its Ok handler builds the drill-down parameters.
                MessageBoxConfirm.ConfirmOk(str, delegate()
                {
                    action.ExecuteModal();
                    currForm.Ok += delegate(object send, CancelEventArgs eOk)
                    {
                        IHashObject dateParams = Form.grid.Pager.QueryParams;//明细账的查询参数
                        // A clone leaves the grid's own query parameters untouched while the
                        // drill-down sets the account, department and the dates chosen in the
                        // dialog.
                        IHashObject pageParams = dateParams.Clone();

                        IHashObject result = currForm.SaveData();
                        pageParams["atypeid"] = data["typeid"];

                        pageParams["dtypeid"] = this.dtypeid;
                        pageParams["dfullname"] = this.dfullname;
                        pageParams["startdate"] = result["startdate"];
                        pageParams["enddate"] = result["enddate"];
                        ActionFormEvent f = new ActionFormEvent();
                        PageAction ba = ObjectFactory.Create<PageAction>(typeof(Js_DepartmentSaleListReportBASEAction));
                        f.doExecuteMDI(ba, pageParams, Form);
                    };
                });
            }


        }
        #endregion

        public void doSummaryLoaded(object sender, EventArgs e)
        {

            MultiHeadPagerEvent multiPageEvent = new MultiHeadPagerEvent();
            // The summary load feeds the column pager from the grid's summary.
            multiPageEvent.doSummaryLoaded((XWGrid)sender, Form.pgCustomer);

        }
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            MultiHeadPagerEvent multiPageEvent = new MultiHeadPagerEvent();
            // A column-pager change is sent to the grid as the "intBpageNo" query parameter.
            multiPageEvent.doPagerIndexChanged((DataPager)sender, "intBpageNo", Form.grid);
        }

        #region 执行损益表报表事件
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // The button's own action only runs after the user accepts the warning about printing
            // every department.
            MessageBoxConfirm.ConfirmOk("您选择了打印所有部门的损益表，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", delegate() { (sender as Button).Action.Execute(); });
        }

      
        #endregion

        public void doShowHistory(object sender, EventArgs e)
        {
            // The history picker gets the current sub-unit parameters and the displayed department
            // name. Form_Ok handles its OK.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AtypeHistorySelectAction));
            action.PageParams["stypeid"] = this.PageParams["stypeid"];
            action.PageParams["sfullname"] = this.PageParams["sfullname"];
            action.PageParams["dfullname"] = Form.dfullname.Text;
            action.ExecuteModal();
            //定义回调事件
            action.Form.Ok += new EventHandler<CancelEventArgs>(Form_Ok);
        }

        /// <summary>
        /// Builds a new parameter map from the picker's page parameters (period, year, sub-unit,
        /// dates, department) and opens another instance of this report in MDI. This instance stays
        /// open. Missing department values become empty strings.
        /// </summary>
        void Form_Ok(object sender, CancelEventArgs e)
        {
            Form fm = (Form)sender;
            IHashObject pageParams = new HashObject();
            pageParams["period"] = fm.PageParams["period"];
            pageParams["year"] = fm.PageParams["year"];
            pageParams["stypeid"] = fm.PageParams["stypeid"];
            pageParams["sfullname"] = fm.PageParams["sfullname"];
            pageParams["startdate"] = fm.PageParams["startdate"];
            pageParams["enddate"] = fm.PageParams["enddate"];
            this.PageParams["type"] = 1;
            pageParams["dtypeid"] = fm.PageParams.GetValue<string>("dtypeid", string.Empty);
            pageParams["dfullname"] = fm.PageParams.GetValue<string>("dfullname", string.Empty);

            PageAction reportFormAction = ObjectFactory.Create<PageAction>(typeof(Js_DepartGainReportAction));
            reportFormAction.PageParams = pageParams;
            reportFormAction.ExecuteMDI();
        }

        //显示选择核算项的界面
        public void doShowStypeSelect(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeDtypeInputAction));
            // ToString is called on "period" directly. An empty period is treated below as the
            // current-data case.
            action.PageParams["period"] = this.PageParams["period"].ToString();
            action.Form.Ok += delegate(object obj, CancelEventArgs cancel)
            {
              IHashObject data=action.Form.SaveData();

              // An empty sub-unit or department choice shows the all-branches or all-departments
              // label.
              Form.sfullname.Text = string.IsNullOrEmpty(data.GetValue<string>("sfullname"))?"所辖分支机构" :data.GetValue<string>("sfullname");
              Form.dfullname.Text = string.IsNullOrEmpty(data.GetValue<string>("dfullname"))? "所辖部门" :data.GetValue<string>("dfullname") ;
              
              // With no period, the chosen dates are displayed and stored in the hidden date
              // fields that doShowDetail later passes to its date dialog.
              if (string.IsNullOrEmpty(this.PageParams["period"].ToString()))
              {
                  Form.Date.Text = string.Format("{0}至{1}", data.GetValue<string>("startdate"), data.GetValue<string>("enddate"));
                  Form.HiStartdate.Value = data.GetValue<string>("startdate");
                  Form.HiEnddate.Value = data.GetValue<string>("enddate");
              }
              else
              {//当查看历史数据时，去掉不需要的日期参数
                  data.Remove("startdate");
                  data.Remove("enddate");
              }
              // The requery starts at column page 1, and the column pager is reset to match.
              data["intBpageNo"] = 1;
              GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);

              DataPager dp = Form.pgCustomer;
              dp.ResetPageIndex();
            };
            // The Ok handler is attached before the modal dialog opens.
            action.ExecuteModal();
        }




        #region 方法
        public Js_DepartGainReportAction(Js_DepartGainReportForm form) : base(form) { }
        public Js_DepartGainReportAction() { }
        protected override Js_DepartGainReportForm CreateForm()
        {
            return GamlReader.LoadForm<Js_DepartGainReportForm>("Account/Js_DepartGainReport.gaml");
        }
        #endregion
    }
}
