/*
 * Drives a monthly department report grid. It loads the report layout, shows the branch selector
 * only when SysData.IfSType is true, and ties export and print to department permissions.
 * doShowDetail takes the selected account row and the focused column and asks the user to confirm.
 * It then asks for a date range and opens a department sales detail page. That page gets a copy of
 * the report's query parameters, with the account, department and dates overwritten.
 * doShowStypeSelect opens a branch and department picker, writes the choice into the form labels
 * and PageParams, then refreshes.
 */
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 部门收益报表操作类(月度--------------本部门支出费用报表)
    /// </summary>
    public class Js_DepartGainReportMonthAction : ReportBasePager<Js_DepartGainReportMonthForm, Js_DepartGainReportMonthServiceProxy>
    {
        public Js_DepartGainReportMonthAction(Js_DepartGainReportMonthForm form) : base(form)
        {
        }

        public Js_DepartGainReportMonthAction()
        {
        }

        protected override Js_DepartGainReportMonthForm CreateForm()
        {
            return GamlReader.LoadForm<Js_DepartGainReportMonthForm>("Account/Js_DepartGainReportMonth.gaml");
        }

        #region Override Methods
        public override void Initialize()
        {
            base.Initialize();
            //如果该系统未启用所辖门店,则隐藏该控件
            Form.sfullname.IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit() {
            return Limit.LIMIT_DEPARTMENT_SYBQUERY_EXPORT;
        }

        public override bool PrintLimit() {
            return Limit.LIMIT_DEPARTMENT_SYBQUERY_PRINT;
        }

        #endregion
        /// <summary>
        /// 显示部门收益明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, System.EventArgs e)
        {
            
            // The date-range dialog is created up front so its form can be captured, but it is
            // shown only after the user confirms below.
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.GetDateRangeAction));
            var currForm = action.Form;
            
            var column = this.Form.grid.FocusedColumn;
            var data = this.Form.grid.SelectedRowData;

            // Each usercode is wrapped in commas before matching, so only an exact code is
            // blocked: usercode 03 finds ",03,", while 0321 looks for ",0321," and is allowed.
            var codeArray = ",03,032,5102,04,042,043,3131,";
            if (data == null)
                return;
            string usercode = data["usercode"].ToString();
            if (codeArray.Contains(string.Format(",{0},", usercode))) {
                UIUtils.CheckAlert(true, data["fullname"].ToString().Trim() + "科目不能查看明细！");
                return;
            }

            string Msg = ""; 
            string dtypeid = "";
            string dfullname = "";
            string strColumnName = column.DataField;
            int OffSet = 4;
            // Merged department columns have a DataField of prefix + department name + "|" +
            // department id, and the part after the bar becomes dtypeid; a bar at index 0 counts
            // as no department.
            if (strColumnName.IndexOf("|") > 0)
            {
                //是合并列，可以查看明细
                //得到部门
                dtypeid = strColumnName.Substring(strColumnName.IndexOf("|") + 1);
            }
            else
            {
                //否则提示是否确定继续
                dtypeid = "";
            }
            // With no department in the column, or an empty id after the bar, the drill-down uses
            // the department already in the query and the name shown in the dfullname label.
            if (dtypeid == "")
            {
                Msg = "将会显示科目【" + data["fullname"].ToString().Trim() + "】在所查询部门中的明细单据" + "\n\n" + "是否确定继续 ？";
                dtypeid = this.Form.grid.Pager.QueryParams.Clone().GetValue<string>("dtypeid");
                dfullname =Form.dfullname.Text;
            }
            else
            {
                // The department name sits between the prefix and the bar. For "期末金额销售部|0012" the
                // bar is at 7 and OffSet is 4, so Substring(4, 3) yields 销售部. Any other prefix
                // keeps OffSet at 4.
                if (strColumnName.Substring(0, 4) == "期末金额")
                {
                    OffSet = 4;
                }
                else if (strColumnName.Substring(0, 5) == "本期发生额")
                {
                    OffSet = 5;
                }
                dfullname = strColumnName.Substring(OffSet, strColumnName.IndexOf("|") - OffSet);
                Msg = "将会显示科目【" + data["fullname"].ToString().Trim() + "】在部门【" + dfullname + "】中的明细单据" + "\n\n" + "是否确定继续 ？";
            }
            // The date dialog appears only after the user confirms, and the query for the detail
            // page is built in its Ok handler.
            MessageBoxConfirm.ConfirmOk(Msg, () =>
            {
                action.ExecuteModal();
                currForm.Ok += (send, eOk) =>
                {
                    // A clone is edited so the report's own query parameters stay unchanged;
                    // atypeid comes from the row's ntypeid, and the chosen dates overwrite
                    // startdate and enddate in the clone.
                    var _params = this.Form.grid.Pager.QueryParams;
                    var paramsQuery = _params.Clone();
                    var paramForm = currForm.SaveData();
                    //科目
                    paramsQuery["atypeid"] =data["ntypeid"];
                    paramsQuery["dtypeid"] = dtypeid;
                    paramsQuery["dfullname"] = dfullname;
                    paramsQuery["startdate"] = paramForm["startdate"];
                    paramsQuery["enddate"] = paramForm["enddate"];
                    var afEvent = new ActionFormEvent();
                    var ac = ObjectFactory.Create<PageAction>(typeof(Js_DepartmentSaleListReportBASEAction));
                    afEvent.doExecuteMDI(ac, paramsQuery, this.Form); ;
                };
            });
        }

        /// <summary>
        /// 显示带有所辖门店的输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowStypeSelect(object sender, System.EventArgs e)
        {
            var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AccountStypeDtypeInputAction));
            action.PageParams["period"] = "";
            // The Ok handler is attached before the picker is shown.
            action.Form.Ok += delegate(object obj, CancelEventArgs cancel)
            {
                var action2 = action.Form.SaveData();
                // Empty choices fall back to the texts 所辖分支机构 and 所辖部门 for display only; the raw,
                // possibly empty, ids still go into PageParams for the next query.
                this.Form.sfullname.Text = string.IsNullOrEmpty(action2.GetValue<string>("sfullname")) ? "所辖分支机构" : action2.GetValue<string>("sfullname");
                this.Form.dfullname.Text = string.IsNullOrEmpty(action2.GetValue<string>("dfullname")) ? "所辖部门" : action2.GetValue<string>("dfullname");
                this.PageParams["stypeid"] = action2.GetValue<string>("stypeid");
                this.PageParams["dtypeid"] = action2.GetValue<string>("dtypeid");
                this.Form.Refresh();
            };
            action.ExecuteModal();
        }
    }
}
