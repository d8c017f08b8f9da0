/*
 * Dialog action that lists custom reports and opens one through CustomRptPageAction. Initialize
 * sets the title, hides the top query panel and makes a row double-click view a report instead of
 * editing it; FormLoading defines the grid columns. The view, add, copy and edit handlers each
 * check that the accounts are opened, store the open mode in PageParams and call GetRptID.
 * GetRptID passes the report ID, type, name and mode to the new action, runs it modally and closes
 * this list. DoDelete removes a non-system report after confirmation and reloads the grid.
 */
using System;
using System.Windows;
using CarpaServer.UFO.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClientScheme.Report;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.UFO
{
    public class SelCustomRptAction : PageAction<SelCustomRptForm, SelCustomRptServiceProxy>
    {
        public SelCustomRptAction(SelCustomRptForm form) : base(form)
        {
        }

        public SelCustomRptAction()
        {
        }

        protected override SelCustomRptForm CreateForm()
        {
            return GamlReader.LoadForm<SelCustomRptForm>("UFO/SelCustomRpt.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            base.Initialize();
            Form.PageTitle.Text = "自定义报表";
            Form.TopPanel.IsVisible = false;  //去掉查询
            // Swapping the handler means a double-click opens the report for viewing instead of
            // editing.
            Form.Grid.RowDoubleClick -= DoEdit;
            Form.Grid.RowDoubleClick += DoView;
        }
        internal void FormLoading(object sender, EventArgs e)
        {
            // The columns are rebuilt from scratch: a hidden rptid column holding the ID that
            // GetRptID and DoDelete read, a 150-wide left-aligned name column, and a drop-down
            // that shows issys 0 as custom and 1 as system.
            Form.Grid.ConfigID = 1011;
            Form.Grid.Columns.Clear();
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("rptid", false));
            Column c1 = CarpaClient.Common.HHColumn.TextColumn("报表名称", "rptname", true);
            c1.Width = new DataGridLength(150);
            c1.TextAlign = HorizontalAlignment.Left;
            Form.Grid.Columns.Add(c1); 

            DropDownColumn issys = new DropDownColumn();
            issys.DataField = "issys";
            issys.Caption = "报表类型";
            issys.Items.Add(new Galbenia.Windows.Controls.ListItem { Text = "自定义", Value = 0 });
            issys.Items.Add(new Galbenia.Windows.Controls.ListItem { Text = "系统", Value = 1 });
            Form.Grid.Columns.Add(issys); 

        }

        internal void DoView(object sender, EventArgs e)
        {
            UIUtils.CheckError(SysData.IniOver == 0, "尚未开账，不能查询！");
            OpenMode = ReportOpenMode.View;
            GetRptID(new CustomRptPageAction(), OpenMode);
        }

        internal void DoAdd(object sender, EventArgs e)
        {
            UIUtils.CheckError(SysData.IniOver == 0, "尚未开账，不能新增！");
            OpenMode = ReportOpenMode.Add;
            GetRptID(new CustomRptPageAction(), OpenMode);
        }

        internal void DoCopy(object sender, EventArgs e)
        {
            UIUtils.CheckError(SysData.IniOver == 0, "尚未开账，不能新增！");
            // Copy uses Add mode but passes isCopy, so GetRptID still takes the selected row's
            // report ID while clearing its type and name.
            OpenMode = ReportOpenMode.Add;
            GetRptID(new CustomRptPageAction(), OpenMode, true);
        }

        internal void DoEdit(object sender, EventArgs e)
        {
            UIUtils.CheckError(SysData.IniOver == 0, "尚未开账，不能编辑！");
            OpenMode = ReportOpenMode.Edit;
            GetRptID(new CustomRptPageAction(), OpenMode);
        }

        internal void DoDelete(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(Form.Grid))
                return;
            var data = Form.Grid.SelectedRowData;
            if (data == null || data.Count == 0)
                return;
            // System reports (issys 1) are refused before the confirmation dialog appears.
            UIUtils.CheckError(data.GetValue<int>("issys", 0) == 1, "系统报表不能删除！");
            GraspMessageBox.Confirm("您确定要删除报表【" + data.GetValue<string>("rptname", string.Empty) + "】吗？", ok => {
                if (!ok) return;
                // Deletion runs only after confirmation, and the grid reloads in the service
                // callback.
                Service.DeleteRpt(data.GetValue<int>("rptid"), () =>
                {
                    LoadGridData();
                });
            });
        }

        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx help = new HelpOcx();
            help.UseHelpChm(Form.Title);
        }

        internal void DoCancel(object sender, EventArgs e)
        {
            Form.DoCancel();
        }

        private void LoadGridData()
        {
            Service.GetCustomRptList(list =>
            {
                // An empty list leaves the grid's current data source unchanged.
                if (list.Count == 0) return;
                Form.Grid.DataSource = list;
            });
        }

        private void GetRptID(PageAction action, ReportOpenMode OpenMode, bool isCopy = false)
        {            IHashObject data = new HashObject();
            // View, edit and copy need a selected row; a plain add starts instead from report ID
            // 0, type 0 and an empty name.
            if (OpenMode != ReportOpenMode.Add || isCopy)
            {
                if (!AppUtilsClient.CheckGridRow(Form.Grid))
                    return;

                data = Form.Grid.SelectedRowData;
                if (data == null || data.Count == 0)
                    return;
                // The selected report ID is checked with the service before the report is opened.
                UIUtils.CheckError(Service.IsDeleted(data.GetValue<int>("rptid", 0)), "报表不存在或已经被删除！");
            }
            else
            {
                data["rptid"] = 0;
                data["issys"] = 0;
                data["rptname"] = "";
            }
            action.PageParams["rptid"] = data.GetValue<int>("rptid");
            // For a copy, the type is forced to 0 and the name is cleared; copying system report
            // 5, for example, passes rptid 5 with issys 0 and an empty name.
            action.PageParams["issys"] = isCopy ? 0 : data.GetValue<int>("issys");
            action.PageParams["rptname"] = isCopy ? string.Empty : data.GetValue<string>("rptname");
            action.PageParams["openmode"] = (int)OpenMode;
            action.ExecuteModal();
            // The list closes right after the modal action is started.
            Form.Close();
        }

        private ReportOpenMode OpenMode
        {
            // The open mode is kept in PageParams and defaults to Add when it has not been set.
            get { return PageParams.GetValue<ReportOpenMode>("openmode", ReportOpenMode.Add); }
            set { PageParams["openmode"] = value; }
        }
    }
}
