/*
 * Drives a retail report that splits a chosen date and time range into fixed-hour segments and
 * shows quantity, amount and share per product for each segment, with retail totals. The page runs
 * in tree mode (browse product categories, with query-condition and list buttons) or list mode
 * (opened from tree mode for one category). The condition dialog writes its result into PageParams
 * and derives the comma-joined segment labels from the new begin time, end time and interval. The
 * grid is then refreshed, and before each bind the header labels added in InitPage are filled from
 * the same PageParams.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using GraspControls.Tc;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using GraspControls;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using System.Windows.Controls;


namespace CarpaClient.Report
{
	/// <summary>
	///  零售时段分析.
	/// </summary>
	public class RetailTimeAnalysis : ReportPage<RetailTimeAnalysisServiceProxy>
	{
		/// <summary>
		/// True only when PageParams holds TreeOrList.List; a page with no "treeOrList" value is
		/// treated as tree mode.
		/// </summary>
		private bool isList 
        {
            get
            {
                return PageParams.GetValue("treeOrList", TreeOrList.Tree) == TreeOrList.List;
            }
        }
        public string fptypeid = "";
        public override int Limit()
        {
            int keys = 497;//列表查询(零售时段分析列表497)树查询(零售时段分析497)
            return keys;
        }
        protected override IList<Column> AppendGridColumns()
        {
            // Runs on every column build, so the tree flag and the parent product id captured here
            // always follow the current PageParams.
            MainAction.isTree = !isList;
            fptypeid = PageParams.GetValue<string>("ptypeid");
            MainForm.Grid.ConfigID = 875;
            IList<Column> listColumns = new List<Column>();
            listColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // Grouped header: the per-segment analysis block holds quantity, amount and
            // percentage-share sub-columns.
            Column lsfxcolumn = new Column() { Caption = "分析", ColumnName = "DistributingColumn" };
                Column qtycolumn = HHColumn.QtyColumn("数量", "qty", true, true);
                Column totalcolumn = HHColumn.TotalColumn("金额", "total", true, true);
                Column cent = HHColumn.CentRateColumn("占比%", "", true, true);
                lsfxcolumn.Children.Add(qtycolumn);
                lsfxcolumn.Children.Add(totalcolumn);
                lsfxcolumn.Children.Add(cent);
            listColumns.Add(lsfxcolumn);
            // Second grouped header holding the retail totals, bound to qty_sum and total_sum.
            Column lshj = new Column() { Caption = "零售合计", DataField = "lshj" };
                Column qty_sum = HHColumn.QtyColumn("数量", "qty_sum", true, true);
                Column total_sum = HHColumn.QtyColumn("金额", "total_sum", true, true);
                lshj.Children.Add(qty_sum);
                lshj.Children.Add(total_sum);
            listColumns.Add(lshj);
            return listColumns;
        }
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            action.Form.Title = "零售时段分析查询条件";
            action.Form.TitleLable.Text = "零售时段分析";
            
            action.Form.Ptype.ModeName = "palltypemode";

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Merge;
            mode.Units.Add(InputUnit.Date);
            mode.Units.Add(InputUnit.Warehouse);
            mode.Units.Add(InputUnit.Ptype);
            mode.Lable.Add(InputUnit.Time);
            mode.Lable.Add(InputUnit.Date);
            mode.Lable.Add(InputUnit.Warehouse);
            action.PageParams["mode"] = mode;

            action.PageParams["type"] = 0;
            // The dialog result is copied into PageParams before GetTimeString runs, because the
            // segment split reads begintime, endtime and interval from PageParams.
            action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject data = action.result;
                    data.CopyTo(PageParams);
                    PageParams["timestrings"] = GetTimeString();
                    PageParams["split"] = ",";
                    PageParams["groupmode"] = 0;
                    PageParams["operator"] = UserInfo.UserID;

                    ReportCommon.RefreshTree(MainForm, true, "", "");
                    //刷新表格中的数据 
                    int oldrowindex = MainForm.Grid.SelectedRowIndex;
                    int oldPageIndex = MainForm.Grid.Pager.PageIndex;
                    // Reloads the page that was showing rather than the first one, then reselects
                    // the previously selected row once the data is back.
                    MainForm.Grid.Pager.RefreshPage(PageParams, oldPageIndex, () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, oldrowindex);
                    });

                    //更新界面上的查询条件
                    MainAction.UpdateLable(action.result);

                };
            action.ExecuteModal();
        }
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            ((TextLabel)Form.FindControl<TextLabel>("Subsection")).Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begintime"), PageParams.GetValue<string>("endtime"));
            ((TextLabel)Form.FindControl<TextLabel>("Interval")).Text =string.Format("{0}小时",PageParams.GetValue<int>("interval"));

            IsShowTree();
        }
        internal void DoShowList(object sender, EventArgs e)
        {
            // Reads the selection right after the check and returns early when no row is selected
            // (index -1).
            AppUtilsClient.CheckGridRow(MainForm.Grid as XWGrid, -1, 0);//判断
            var data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            GetListStyleAction action = new GetListStyleAction();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", (data["ptypeid"]).ToString(), "pfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                int type = action.Form.ListStyle.SelectedIndex;
                // Style 1 lists the selected row's own category, so a row with no children (sonnum
                // of zero or less) is rejected after the dialog is closed.
                if (data.GetValue<int>("sonnum") <= 0 && type == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                // Opens a new report instance in list mode with a copy of the current conditions.
                // Style 0 keeps the parent id this page was opened with; style 1 uses the selected
                // row's ptypeid.
                RetailTimeAnalysis action1 = new RetailTimeAnalysis();
                PageParams.CopyTo(action1.PageParams);
                action1.PageParams["treeOrList"] = TreeOrList.List;
                action1.PageParams["ptypeid"] = type == 0 ? fptypeid : data["ptypeid"];
                action1.PageParams["pfullname"] = type == 0 ? AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", fptypeid, "pfullname") : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", (data["ptypeid"]).ToString(), "pfullname");
                action1.ExecuteMDI();
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// 获取时间段
        /// </summary>
        /// <returns></returns>
        public string GetTimeString()
        {
            string tmp = "";
            string time = "", tmptime = "";

            IDictionary<string, string> tmpdi = new Dictionary<string, string>();
            bool flag = GetSplitTime(tmpdi);
            if (!flag)
            {
                return "";
            }
            // Keys are two-digit strings "01", "02", …, so walking i from 1 emits the segment
            // labels in time order whatever order the dictionary enumerates in.
            for (int i = 1; i <= tmpdi.Count; i++)
            {
                // Adding 100 and keeping the last two digits zero-pads the index, so 3 gives "103"
                // and then "03".
                time = (100 + i).ToString().Substring((100 + i).ToString().Length - 2, 2);
                tmptime = tmpdi[time];
                tmp += tmptime + ",";
            }
            // Drops the trailing comma; an empty split yields an empty string.
            return tmp.Length > 0 ? tmp.Substring(0, tmp.Length - 1) : "";
        }
        public bool GetSplitTime(IDictionary<string,string> Idic)
        {
            bool resflag;
            try
            {
                DateTime begin = PageParams.GetValue<DateTime>("begintime");
                DateTime end = PageParams.GetValue<DateTime>("endtime");

                double totalms = (end - begin).TotalMilliseconds;
                // The interval is in hours and is converted to milliseconds to count the segments.
                double intervalms = int.Parse(PageParams.GetValue<string>("interval"))* 60 * 60 * 1000;
                double cishu = totalms / intervalms;
                // The count is rounded up, so a partial last segment still gets its own entry.
                // Example: 08:00 to 20:00 with interval 5 gives 12/5 = 2.4, rounded up to 3
                // segments.
                int i =int.Parse(System.Math.Ceiling(cishu).ToString());//次数
				for (int j = 0; j < i; j++)
				{
					string timestring = (100 + j + 1).ToString().Substring((100 + j + 1).ToString().Length - 2, 2);
                    DateTime tmpbegin = begin.AddHours(j * PageParams.GetValue<int>("interval"));
                    DateTime tmpend = tmpbegin.AddHours(PageParams.GetValue<int>("interval"));
                    // Clamps the last segment to the overall end, so in the example above the
                    // third segment runs 18:00 to 20:00.
                    tmpend =  tmpend > end ? end : tmpend;
                    // Keeps only the last eight characters of each DateTime's default string form,
                    // the time-of-day part, and joins begin and end with "~".
                    string tmp = tmpbegin.ToString().Substring(tmpbegin.ToString().Length - 8, 8) + "~" + tmpend.ToString().Substring(tmpend.ToString().Length - 8, 8);
					Idic.Add(timestring, tmp);

				}

                resflag = true;
            }
            catch
            {
                resflag = false;
            }
            return resflag;
        }
        public override void IsShowTree()
        {
            ReportCommon.IsTreeHide(MainForm, "ptypeid");
        }
		protected override void InitPage()
		{
            Form.Title = isList ? "零售时段分析列表" : "零售时段分析";
            MainForm.PageTitle.Text = Form.Title;
            // The two read-only labels are named so that DoBeforeBind can find them later; their
            // text stays empty until the first bind.
            TextLabel tltl = new TextLabel();
            tltl.Label="分段时间:";
            tltl.Text = "";
            tltl.Width = 300;
            tltl.Name = "Subsection";
            MainForm.Controls.Add(tltl);
            MainForm.SecondLeft.Items.Add(tltl);

            HPanel jg = new HPanel() { Width=10};
            MainForm.Controls.Add(jg);
            MainForm.SecondLeft.Items.Add(jg);
            
            TextLabel jg1 = new TextLabel();
            jg1.Text = "";
            jg1.Label="时间间隔:";
            jg1.Width = 150;
            jg1.Name = "Interval";
            MainForm.Controls.Add(jg1);
            MainForm.SecondLeft.Items.Add(jg1);

            MainForm.Grid.ParentIdParam = "ptypeid";
            MainForm.Grid.TypeIdField = "ptypeid";

            // Only tree mode gets the condition and list buttons and the back navigation; a
            // list-mode page opened from DoShowList shows just the grid.
            if (!isList)
            {
                GraspButton gb = new GraspButton();
                gb.Text = "查询条件";
                gb.Name = "ConditionQuery";
                gb.Click += this.DoConditionQuery;
                MainForm.Controls.Add(gb);
                MainForm.BottomLeft.Items.Add(gb);
                //进入列表 
                GraspButton btn = new GraspButton();
                btn.Text = "列表";
                btn.Name = "ShowList";
                btn.Click += this.DoShowList;
                MainForm.Controls.Add(btn);
                MainForm.BottomLeft.Items.Add(btn);
                //当前信息表名
                MainForm.BaseInfoTreeView.TypeName = "ptype";


                ReportCommon.ForBack(MainForm, true, "", "");
            }
            MainForm.Grid.BeforeDataBind += this.DoBeforeBind;
		}
	}
}
