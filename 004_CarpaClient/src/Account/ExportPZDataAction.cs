/*
 * Lets the user pick a date range, loads the matching rows into the export grid, and then starts a
 * browser download of the same data. ShowData checks the two dates and passes the saved form
 * values to the grid pager as its query. ExportData then reads the pager's query parameters rather
 * than the form, so the download covers what the grid last loaded. The help handler opens a modal
 * help page, and the form is loaded from a gaml definition.
 */
namespace CarpaClient.Account
{
    using System;
    using System.Windows.Markup;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Account.Proxy;
    using CarpaClient.vch;
    using CarpaClient.Selector;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

    /// <summary>凭证导出数据设置PageAction类</summary>
    public class ExportPZDataAction : PageAction<ExportPZDataForm, ExportPZDataServiceProxy>
    {
        /// <summary>初始化</summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>显示</summary>
        internal void ShowData(object sender, System.EventArgs e)
        {
            // Both dates must be set and in order before the query runs; each failed check shows a
            // message and leaves the grid as it was.
            if (this.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (this.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // SaveData gathers the form's field values into the query object that the pager sends
            // when it reloads the grid.
            IHashObject Query = this.Form.SaveData();
            DataGrid grid = this.Form.GetControl<DataGrid>("ExportPZDataGrid");
            grid.Pager.Refresh(Query);
        }

        /// <summary>导出数据</summary>
        internal void ExportData(object sender, System.EventArgs e)
        {
            // Nothing is exported while the grid shows no records.
            if (this.Form.ExportPZDataGrid.RecordCount == 0) return;
            string URLStr = "~/Account/AccountExport.gspx";
            // The parameters come from the pager's last query, so the export uses the range last
            // shown in the grid, not edits on the form that were never queried.
            URLStr += "?StartDate=" + this.Form.ExportPZDataGrid.Pager.QueryParams["StartDate"].ToString();
            URLStr += "&EndDate=" + this.Form.ExportPZDataGrid.Pager.QueryParams["Enddate"].ToString();
            URLStr += "&ctypeid=" + this.Form.ExportPZDataGrid.Pager.QueryParams["ctypeid"].ToString();

            // This flag is set on the parent browser window before that same window is sent to the
            // export page.
            HtmlPage.Window.Eval("parent.__allowdownload=true");
            Galbenia.Windows.Controls.BrowserUtils.Navigate(URLStr, "_parent", "");

        }

        /// <summary>数据导入帮助</summary>
        internal void ExportDataHelp(object sender, System.EventArgs e)
        {
            PageAction action = new ExportPZDataHelpAction();
            action.ExecuteModal();
        }

        /// <summary>打开导出数据存放地址</summary>
        internal void OpenPath(object sender, System.EventArgs e)
        {
            return;
        }


        /// <summary>ExportPZDataAction构造函数</summary>
        public ExportPZDataAction(ExportPZDataForm form) :
                base(form)
        {
        }

        /// <summary>ExportPZDataAction构造函数</summary>
        public ExportPZDataAction()
        {
        }

        /// <summary>创建表单</summary>
        protected override ExportPZDataForm CreateForm()
        {
            return GamlReader.LoadForm<ExportPZDataForm>("Account/ExportPZData.gaml");
        }
    }
}
