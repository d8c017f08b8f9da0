/*
 * Builds a tree report whose grid has an account column, an overall total, and one total column
 * per department, with the departments fetched from the service when the columns are built.
 * InitPage titles the page from the afullname page parameter and hooks the print report so the
 * same title is printed. Limit picks a function id from the print page parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClientScheme;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using GraspControls;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight;
using System.Windows.Controls;

namespace CarpaClient.Report
{
    public class DeptOtherCash : TreeReportPage<DeptOtherCashServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public override int Limit()
        {
            // Returns 284 for "Q" and 292 for "J"; any other value, including a missing parameter,
            // leaves it at 0.
            int funid = 0;
            switch (this.PageParams.GetValue<string>("print"))
            {
                case "Q":
                    funid = 284;
                    break;
                case "J":
                    funid = 292;
                    break;
            }
            return funid;
        }

        public override string HelpFileName()
        {
            return "部门明细";
        }
        protected override IList<Column> AppendGridColumns()
        {
            this.MainForm.Grid.AllowSort = false;
            this.MainForm.Grid.ConfigID = 539;

            IList<Column> columns = new List<Column>();

            XWBaseInfoColumn afullname = (XWBaseInfoColumn)HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true);
            afullname.RowExpandField = "afullname";
            columns.Add(afullname);
            columns.Add(HHColumn.TotalColumn("合计", "total", true, true));

            // Department columns are numbered in the order the service returns them. With three
            // departments the fields are total1, total2 and total3, so the row data must follow
            // the same order; with none, only the account and total columns remain.
            IList lstDeptMents;
            lstDeptMents = this.Service.GetDeptMentInfo();
            int deptMentCount = lstDeptMents.Count;
            if (deptMentCount > 0)
            {
                int num = 1;
                foreach (IHashObject item in lstDeptMents)
                {
                    string fullName = item.GetValue<string>("dfullname");
                    columns.Add(HHColumn.TotalColumn(fullName, "total" + num.ToString(), true, true));
                    num = num + 1;
                }
            }
            return columns; 
        }
        protected override void InitPage()
        {
            this.Form.Title = String.Format("部门{0}明细表", this.PageParams.GetValue<string>("afullname"));
            this.MainForm.PrintReport.ReportName = "部门明细表";
            this.MainForm.PrintReport.GetMasterData += DoPrintReportGetMasterData;
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.Grid.ShowFooter = false;
        }
        private void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("打印标题", "title", true);
            // Creates the master data only when no earlier handler has, so any fields already
            // placed in it are kept alongside title.
            e.Data = e.Data ?? new HashObject();
            e.Data["title"] = this.Form.Title;

        }

    }
}
