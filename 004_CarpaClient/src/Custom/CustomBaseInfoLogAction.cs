/*
 * Shows the change log of one custom field in a grid that cannot delete rows. DoFormLoading
 * rebuilds the grid columns. Initialize blocks row deletion and asks the service for the logs
 * matching the "controlname" and "groupid" page parameters. OnLogsLoaded binds the asynchronous
 * result as the grid's data source.
 */
using DataGridLength = System.Windows.Controls.DataGridLength;
namespace CarpaClient.Custom
{
    using CarpaServer.Custom.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Common;
    using System;
    using System.Collections;
    using System.ComponentModel;

    public class CustomBaseInfoLogAction : PageAction<CustomBaseInfoLogForm, CustomBaseInfoLogServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(this.DoSelectedRowDeleting);
            this.LoadLogs();
        }

        internal void DoSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Cancelling every delete request keeps the log rows in the grid.
            e.Cancel = true;
        }

        private void LoadLogs()
        {
            // Missing parameters are sent as an empty name and group 0.
            string controlName = base.PageParams.GetValue<string>("controlname", string.Empty);
            int groupId = base.PageParams.GetValue<int>("groupid", 0);
            base.Service.GetLogs(controlName, groupId, new Carpa.Net.WebServiceSucceedEventHandler<IList>(this.OnLogsLoaded));
        }

        internal void DoFormLoading(object sender, EventArgs e)
        {
            base.Form.Grid.Columns.Clear();
            base.Form.Grid.Columns.Add(HHColumn.DateTimeColumn("修改日期", "date", true, true));
            base.Form.Grid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "操作员编号,操作员全名", "etypeid", true, true, "*@#$%8", false));
            base.Form.Grid.Columns.Add(HHColumn.TextColumn("修改前", "beforeedit", true, true, System.Windows.HorizontalAlignment.Left, 0));
            base.Form.Grid.Columns.Add(HHColumn.TextColumn("修改后", "afteredit", true, true, System.Windows.HorizontalAlignment.Left, 0));
            // Hidden columns bound to controlname and groupid.
            base.Form.Grid.Columns.Add(HHColumn.TextColumnVis("controlname", false, true));
            base.Form.Grid.Columns.Add(HHColumn.TextColumnVis("groupid", false, true));
            // Runs after all columns are added, so all six, including the hidden ones, get width
            // 120.
            foreach (Column column in base.Form.Grid.Columns)
            {
                column.Width = new DataGridLength(120.0);
            }
        }

        public CustomBaseInfoLogAction(CustomBaseInfoLogForm form)
            : base(form)
        {
        }

        public CustomBaseInfoLogAction()
        {
        }

        protected override CustomBaseInfoLogForm CreateForm()
        {
            return GamlReader.LoadForm<CustomBaseInfoLogForm>("Custom/CustomBaseInfoLog.gaml");
        }

        private void OnLogsLoaded(IList list)
        {
            base.Form.Grid.DataSource = list;
        }
    }
}
