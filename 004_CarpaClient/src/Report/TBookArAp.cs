/*
 * Shows a receivable and payable summary report whose layout depends on the "cmode" page
 * parameter, which defaults to 0. Modes 0 and 1 are scoped by department and modes 2 and 3 by
 * region. Even modes list units through a Btype column, and odd modes list staff through an Etype
 * column. The mode picks the help topic, the right id, the grid config id and the printed report
 * name. Every mode gets the same four total columns, and InitPage adds a label that shows the name
 * of the scoping department or region.
 */
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    public  class TBookArAp : ReportPage<TBookArApServiceProxy>
    {
        /// <summary>
        /// Read from PageParams on each access rather than cached.
        /// </summary>
        int Cmode
        {
            get { return PageParams.GetValue("cmode", 0); }
        }

        public override void Initialize()
        {
            base.Initialize();
            MainAction.isTree = false;
        }

        public override string HelpFileName()
        {
            // A cmode outside 0 to 3 yields an empty help topic name.
            string result = "";
            switch (Cmode)
            {
                case 0:
                case 1:
                    result = "部门应收应付";
                    break;
                case 2: 
                case 3:
                    result = "地区应收应付";
                    break;

            }
            return result;
        }
        public override int Limit()
        {
            // Returns 269 for the department modes and 268 for the region modes, and 0 for any
            // other cmode.
            int result = 0;
            switch (Cmode)
            {
                case 0:
                case 1:
                    result = 269;
                    break;
                case 2:
                case 3:
                    result = 268;
                    break;
            }
            return result;
        }


        protected override IList<Column> AppendGridColumns()
        {
            // Calls Initialize again here, which reruns base.Initialize and sets MainAction.isTree
            // to false before the columns are built.
            Initialize();
            IList<Column> columns = new List<Column>();
            switch (Cmode)
            {
                case 0:
                    // Each mode gets its own grid config id: 353, 354, 585 and 586 for modes 0 to
                    // 3.
                    MainForm.Grid.ConfigID = 353;
                    MainForm.PrintReport.ReportName = "单位明细";
                    columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true,
                        "*@#$%8", false));
                    break;
                case 1:
                    MainForm.Grid.ConfigID = 354;
                    MainForm.PrintReport.ReportName = "职员明细";
                    columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true,
                        "*@#$%8", false));
                    break;
                case 2:
                    MainForm.Grid.ConfigID = 585;
                    MainForm.PrintReport.ReportName = "单位明细";
                    columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true,
                        "*@#$%8", false));
                    break;
                case 3:
                    MainForm.Grid.ConfigID = 586;
                    MainForm.PrintReport.ReportName = "职员明细";
                    columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true,
                        "*@#$%8", false));
                    break;
            }            
            
            // These four totals are appended after the mode's key column in every mode, including
            // an unmatched cmode, which gets only these four.
            columns.Add(HHColumn.TotalColumn("应收金额", "artotal", true, true));
            columns.Add(HHColumn.TotalColumn("应付金额", "aptotal", true, true));
            columns.Add(HHColumn.TotalColumn("预收金额", "yartotal", true, true));
            columns.Add(HHColumn.TotalColumn("预付金额", "yaptotal", true, true));

            return columns;
        }

        internal void DoLoaded(object sender, System.EventArgs e)
        {
           // Runs from the grid's Loaded event, which InitPage wires below.
           MainForm.Grid.AllowDistributing = true;
        }
        protected override void InitPage()
        {
            var lf = new TextLabel();
            // The label goes into both the form's Controls and the SecondLeft items, so it is
            // registered with the form and also placed in that area.
            lf.Name = "TheLable";
            lf.Width = 150;
            MainForm.Controls.Add(lf);
            MainForm.SecondLeft.Items.Add(lf);

            switch (Cmode)
            {
                case 0:
                    Form.Title = "应收应付－单位明细";
                    lf.Label = "部    门:";
                    // Looks up the department's full name in the base-info cache using the
                    // "dtypeid" page parameter.
                    lf.Text =
                        AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", PageParams["dtypeid"].ToString(), "dfullname")
                            .ToString();

                    break;
                case 1:
                    Form.Title = "应收应付－职员明细";
                    lf.Label = "部    门:";
                    lf.Text =
                        AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", PageParams["dtypeid"].ToString(), "dfullname")
                            .ToString();
                    break;
                case 2:                    
                    Form.Title = "应收应付－单位明细";
                    lf.Label = "地    区:";
                    // The region modes also read the id from the "dtypeid" parameter but look it
                    // up in the rtype cache, reading the rfullname field.
                    lf.Text =
                        AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", PageParams["dtypeid"].ToString(), "rfullname")
                            .ToString();
                    break;
                case 3:                    
                    Form.Title = "应收应付－职员明细";
                    lf.Label = "地    区:";
                    lf.Text =
                        AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", PageParams["dtypeid"].ToString(), "rfullname")
                            .ToString();
                    break;
            }

            MainForm.PageTitle.Text = Form.Title;
            // The tree view and its spacer are hidden in every mode, which matches isTree being
            // false.
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;

            MainForm.Grid.Loaded += DoLoaded;
        }
    }
}
