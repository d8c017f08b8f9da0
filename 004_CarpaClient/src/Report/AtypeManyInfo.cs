/*
 * Builds a tree report that compares account figures across years: one account column, then one
 * total column for each year the service returns for the chosen period year. The cmode page
 * parameter picks both the page title and the value Limit returns. A bottom button opens a
 * year-selection dialog. Its parameters are copied into this page before the grid's pager reloads.
 * The IsFirstLoad flag, cleared by that button, keeps InitPage from adding the button and menu
 * handler a second time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using GraspControls;

using CarpaServer.Report.Proxy;

using Carpa.Collections;


using CarpaClient;
using CarpaClientScheme.Report;

namespace CarpaClient.Report
{
    public class AtypeManyInfo : TreeReportPage<AtypeManyInfoServiceProxy>
    {

        public AtypeManyInfo()
        { }
        /// <summary>
        /// Cleared on the first use of the query button; InitPage reads it to choose between
        /// one-time setup and reapplying the grid template.
        /// </summary>
        bool IsFirstLoad = true;
        /// <summary>
        /// Returns 337 for mode l, 338 for mode f, and 0 for any other or missing mode.
        /// </summary>
        public override int Limit()
        {
            switch (base.PageParams.GetValue<string>("cmode"))
            {                
                case "l":	
		           return 337;//年度利润对比表
                case "f":
                   return 338;// <!-- 年度资产负债对比表 -->
            }
            return 0;
        }
        protected override IList<Column> AppendGridColumns()
        {
            // Sorting is turned off and old data and columns are dropped before the new set is
            // built, since the year columns depend on the current period year.
            this.MainForm.Grid.AllowSort = false;
            this.MainForm.Grid.DataSource = null;
            this.MainForm.Grid.Columns.Clear();
            // h is the index of the first year's total field, and each year column takes the next
            // one, so with h = 3 and two year rows the fields are total3 and total4.
            int h = Service.GetYearCount(base.PageParams.GetValue<string>("periodyear"));
            IList<Column> columns = new List<Column>();
            //左侧科目显示
            XWBaseInfoColumn atype = (XWBaseInfoColumn)CarpaClient.Common.HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true);
            atype.RowExpandField = "afullname"; //名称悬浮显示
            columns.Add(atype);

            //获取年份
            IList result = Service.GetYearName(base.PageParams.GetValue<string>("periodyear"));
            foreach (IHashObject thisrow in result)
            {
                //输出年份
                columns.Add(CarpaClient.Common.HHColumn.TotalColumn(thisrow.GetValue<string>("yearname"), "total" + h.ToString(), true, true));
                h++;
            }
            return columns;
        }
        protected override void InitPage()
        {
            #region 界面初始化
            String title = String.Empty;
            HSpacer spacer = new HSpacer();
            spacer.Width = 10;
            this.MainForm.FirstLeft.Items.Insert(0, spacer);
          
            switch (base.PageParams.GetValue<string>("cmode"))//科目方案选择
            {
                case "l":
                    title = "年度利润对比表";
                    break;
                case "f":
                    title = "年度资产负债对比表";
                    break;
            }
            base.Form.Title = title;
            base.MainForm.PageTitle.Text = title;
            if(IsFirstLoad==true)
            {
                //查询类型
                Galbenia.Windows.Controls.Button queryType = new Galbenia.Windows.Controls.Button();
                queryType.Text = "查询条件";
                queryType.Name = "QueryType";
                queryType.Click += new EventHandler(DoQueryType);
                base.MainForm.Controls.Add(queryType);
                this.MainForm.BottomLeft.Items.Add(queryType);
                // 右键菜单初始化
                this.MainForm.Grid.PopopMenuLoaded += this.Grid_PopopMenuLoaded;//右键菜单
                this.MainForm.Grid.ShowFooter = false;//不认为Grid内需要显示footer
            }
            #endregion
            #region 第二次加载页面还原原始布局
            if (IsFirstLoad == false)
            {
                this.MainForm.Grid.OnApplyTemplate();
            }
            #endregion
        }
        //右键菜单隐藏
        void Grid_PopopMenuLoaded(object sender, Galbenia.Windows.Controls.XWGridPopopMenuEventArgs e)
        {
            // Walks backwards so RemoveAt does not shift items not yet visited; the loop stops
            // before index 0, so the first item is never removed.
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                Galbenia.Windows.Controls.MenuItem item = e.PopupMenu.Items[i] as Galbenia.Windows.Controls.MenuItem;
                if (item != null && item.Text.Trim() == "隐藏此列")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
            }
        }  
        internal void DoQueryType(object sender, EventArgs e)
        {
            IsFirstLoad = false;
            SelectYearInfoAction QueryType = new SelectYearInfoAction();
            QueryType.Form.Ok += (sender1, e1) =>
            {
                // The dialog's choices are copied into this page's parameters before the re-render
                // and pager refresh, which both read them.
                QueryType.PageParams.CopyTo(base.PageParams);           
                //窗体布局刷新数据
                this.MainForm.FormPanle.Render();
                this.MainForm.Refresh();
                base.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(base.PageParams);
            };
            QueryType.ExecuteModal();//点击页面查询条件进行查询
        }  
    }
}
