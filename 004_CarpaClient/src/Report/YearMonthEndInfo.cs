/*
 * Drives the year-end and month-end information reports, choosing behaviour by the "@cmode" page
 * parameter: "y" for the yearly table, "m" for the monthly one. Limit, AppendGridColumns and
 * InitPage each branch on that value to give the permission number, the extra grid columns and the
 * title. In yearly mode InitPage adds a delete button. Its handler checks the remove permission
 * and asks for confirmation twice. It then gets the earliest year period from the service, deletes
 * the selected year and refreshes the grid's pager.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Report
{
    public class YearMonthEndInfo : CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.YearMonthEndInfoServiceProxy>
    {
        /// <summary>
        /// Any mode other than "y" or "m" yields 0; the yearly value 438 is the same number
        /// DoDelDataClick checks for the remove permission.
        /// </summary>
        public override int Limit()
        {
            switch (this.PageParams.GetValue<string>("@cmode"))
            {
                case "y":
                    return 438;
                case "m":
                    return 394;
                default:
                    return 0;
            }
        }

        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return CarpaServer.Common.Proxy.OperatorLimit.Printed;
        }

        /// <summary>
        /// Three shared columns (name, start date, end date) come first and the rest depend on the
        /// mode, so an unknown mode gives only those three.
        /// </summary>
        protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> list = new System.Collections.Generic.List<Galbenia.Windows.Controls.Column>();
            string cmode = this.PageParams.GetValue<string>("@cmode");
            // The first header is the year label in yearly mode and the age label in every other
            // mode, monthly included.
            string monthname = (cmode == "y") ? "年份" : "账龄";
            list.Add(CarpaClient.Common.HHColumn.TextColumn(monthname, "monthname", true, true, HorizontalAlignment.Left));
            list.Add(CarpaClient.Common.HHColumn.DateColumn("起始日期", "startdate", true, true));
            list.Add(CarpaClient.Common.HHColumn.DateColumn("结束日期", "enddate", true, true));


            switch (cmode)
            {
                case "y":
                    // The fiscal-year column appears only when SysData.FINANCE is set.
                    if (CarpaClient.SysData.FINANCE)
                    {
                        list.Add(CarpaClient.Common.HHColumn.TextColumn("会计年度", "acyearperiod", true, true, HorizontalAlignment.Left));
                    }
                    list.Add(CarpaClient.Common.HHColumn.IntColumn("年度单据数量", "ndxnum", true, true));
                    // yearperiod is the row field DoDelDataClick reads to decide which year to
                    // delete.
                    list.Add(CarpaClient.Common.HHColumn.TextColumn("年结存期间", "yearperiod", false, true, HorizontalAlignment.Left));
                    break;
                case "m":
                    list.Add(CarpaClient.Common.HHColumn.IntColumn("本月单据数", "ndxnum", true, true));
                    list.Add(CarpaClient.Common.HHColumn.TextColumn("月结期间", "period", true, true, HorizontalAlignment.Left));
                    list.Add(CarpaClient.Common.HHColumn.TextColumn("", "comment", false, true, HorizontalAlignment.Left));
                    list.Add(CarpaClient.Common.HHColumn.TextColumn("", "dlynum", false, true, HorizontalAlignment.Left));
                    list.Add(CarpaClient.Common.HHColumn.TextColumn("", "monthno", false, true, HorizontalAlignment.Left));
                    break;
            }

            return list;
        }

        protected override void InitPage()
        {
            // An unknown mode leaves both the form title and the page title empty.
            string title = string.Empty;
            string cmode = this.PageParams.GetValue<string>("@cmode");
            switch (cmode)
            {
                case "y":
                    title = "年结存信息表";
                    break;
                case "m":
                    title = "月结存信息表";
                    break;
            }
            this.Form.Title = title;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.PageTitle.Text = title;

            if (cmode == "y")
            {
                Galbenia.Windows.Controls.Button button;
                button = new Galbenia.Windows.Controls.Button();
                button.Text = "删除数据";
                button.Name = "DelData";
                button.Click += this.DoDelDataClick;

                this.MainForm.Controls.Add(button);
                this.MainForm.BottomLeft.Items.Add(button);
            }
        }

        /// <summary>
        /// Each early return leaves data untouched: no remove permission, no selected row, or a row
        /// whose yearperiod is 0.
        /// </summary>
        internal void DoDelDataClick(object sender, System.EventArgs e)
        {
            int yearPeriod = 0;
            int minPeriod = 0;

            if (!CarpaClient.Common.LimitUtils.Limit(438, CarpaServer.Common.Proxy.OperatorLimit.Remove, 1))
            {
                return;
            }
            
            if (this.MainForm.FindControl<Galbenia.Windows.Controls.XWGrid>("Grid").SelectedRowData == null)
            {
                return;
            }

            IHashObject rowData = this.MainForm.FindControl<Galbenia.Windows.Controls.XWGrid>("Grid").SelectedRowData;
            yearPeriod = rowData.GetValue<int>("yearperiod");
            if (yearPeriod == 0)
            {
                return;
            }

            // The steps run as nested callbacks, so yearPeriod and rowData are captured at click
            // time; a reply of 1 to either question ends the flow before the service is called.
            CarpaClient.GraspMessageBox.Ask("“删除数据”是个很重要的功能,使用该功能前请关闭除年结存信息表外的所有窗口，并确保只有您一人在操作本账套！", new string[] { "确定(O)", "取消(C)" }, delegate(int nRet)
            {
                if (nRet == 1)
                {
                    return;
                }

                CarpaClient.GraspMessageBox.Ask("数据删除后,将不能恢复,是否确定删除？", new string[] { "是(Y)", "否(N)" }, delegate(int OnSure)
                {
                    if (OnSure == 1)
                    {
                        return;
                    }

                    // CheckError is given two cases: the selected year differs from the earliest
                    // period the service reports, which keeps deletion oldest-first, and the row
                    // is the current year.
                    this.Service.GetMinYearPeriod(delegate(int result)
                    {
                        minPeriod = result;
                        Galbenia.Windows.Common.UIUtils.CheckError(yearPeriod != minPeriod, "删除数据,只能从最前面的年份开始,逐年删除,请重新选择！");
                        Galbenia.Windows.Common.UIUtils.CheckError((rowData.GetValue<string>("monthname") == "本年"), "本年数据不能删除,请重新选择！");

                        IHashObject param = new HashObject();
                        param["yearperiod"] = yearPeriod;
                        this.Service.DeleteYearInfo(param, delegate(Carpa.Collections.IHashObject returnObj)
                        {
                            // A negative result from DeleteYearInfo goes to CheckError with the
                            // current-year message; refreshing the pager then reloads the grid.
                            Galbenia.Windows.Common.UIUtils.CheckError((returnObj.GetValue<int>("result") < 0), "本年数据不能删除,请重新选择！");

                            // 刷新一下数据 
                            this.MainForm.Grid.Pager.Refresh();
                        });
                    });
                });
            });
        }
    }
}
