/*
 * Shows schedule entries in a report grid and lets the user add, modify, delete and re-query them
 * through modal input and query actions. InitPage builds the toolbar buttons, a label showing the
 * query date range from PageParams, and the grid event hooks. The Modify and Delete buttons are
 * enabled only when the grid holds rows at data-bind time. Every edit path ends in RefreshPage,
 * which reloads the current grid page with PageParams and reselects the old row. The query action
 * merges its criteria into PageParams, so later refreshes reuse them.
 */
using System.Collections.Generic;
using System.Windows;

using CarpaServer.Crm.Proxy;

using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using Carpa.Collections;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Crm
{
    public class CrmScheduleSummary : ReportPage<CrmScheduleSummaryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            InitPage();
        }
        public override string HelpFileName()
        {
            return "日程管理";
        }
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            MainForm.Grid.IsReadOnly = false;
            MainForm.Grid.IsModifyOnly = true;
            MainForm.Grid.SummaryText = "";
            IList<Column> columns = new List<Column>();
            // These field names are the keys read from row data elsewhere; calid is the value sent
            // to the server on delete.
            columns.Add(HHColumn.TextColumn("ID", "calid", false, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("主题", "subject", true, true, HorizontalAlignment.Left, 0));
            Column colPartnerOrderTime = HHColumn.DateTimeColumn("日程时间", "createdate", true, true);
            // The schedule time column gets a fixed width of 160; the other columns keep whatever
            // HHColumn gives them.
            colPartnerOrderTime.Width = new DataGridLength(160);
            columns.Add(colPartnerOrderTime);
            columns.Add(HHColumn.TextColumn("创建人ID", "createid", false, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("创建人", "fullname", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("内容", "caltext", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("warnflag", "warnflag", false, true, HorizontalAlignment.Left, 0));

            return columns;
        }

        protected override void InitPage()
        {
            Form.Title = "高级汇总";
            MainForm.PageTitle.Text = "高级汇总";
            MainForm.PrintReport.ReportName = "高级汇总";

            //搜索条件
            TextLabel lblQryTime = new TextLabel();
            lblQryTime.Label = "查询时间:";
            lblQryTime.Width = 200;
            // The two page parameters are joined with " 至 "; DoQryClick later finds this label by
            // the name "searchTime" and rewrites it.
            lblQryTime.Text = PageParams.GetValue<string>("createbegindate") + " 至 " + PageParams.GetValue<string>("createenddate");
            lblQryTime.Name = "searchTime";
            //增加查询条件在左边工具栏
            MainForm.Controls.Add(lblQryTime);
            MainForm.SecondLeft.Items.Add(lblQryTime);

            //增加新增日程按钮
            Button ModifyBtn = new Button();
            ModifyBtn.Text = "新增";
            // The button named "AddBtn" is wired to DoAddClick; DoGridBeforeDataBind never touches
            // it, so it stays enabled on an empty grid.
            ModifyBtn.Name = "AddBtn";
            //按钮监听
            ModifyBtn.Click += this.DoAddClick;

            //增加按钮到工具栏
            MainForm.Controls.Add(ModifyBtn);
            MainForm.BottomLeft.Items.Add(ModifyBtn);

            //增加删除按钮
            Button QryBtn2 = new Button();
            QryBtn2.Text = "删除";
            QryBtn2.Name = "DeleteBtn";
            //按钮监听
            QryBtn2.Click += this.DoDelClick;

            //增加按钮到工具栏
            MainForm.Controls.Add(QryBtn2);
            MainForm.BottomLeft.Items.Add(QryBtn2);


            //增加修改按钮
            Button DelBtn = new Button();
            DelBtn.Text = "修改";
            // The names "ModifyBtn" and "DeleteBtn" are what DoGridBeforeDataBind looks up with
            // FindControl to toggle enablement, so renaming them breaks that lookup.
            DelBtn.Name = "ModifyBtn";
            //按钮监听
            DelBtn.Click += this.DoModClick;

            //增加按钮到工具栏
            MainForm.Controls.Add(DelBtn);
            MainForm.BottomLeft.Items.Add(DelBtn);

            //增加查询按钮
            Button QryBtn1 = new Button();
            QryBtn1.Text = "查询";
            QryBtn1.Name = "QueryBtn";
            //按钮监听
            QryBtn1.Click += this.DoQryClick;

            //增加查询按钮到工具栏
            MainForm.Controls.Add(QryBtn1);
            MainForm.BottomLeft.Items.Add(QryBtn1);

            //根据数据启用按钮
            MainForm.Grid.BeforeDataBind += this.DoGridBeforeDataBind;
            //双击编辑日程           
            MainForm.Grid.RowDoubleClick += this.DoMainGridBDClick;
            // The handler cancels the grid's Enter-press event on a row.
            MainForm.Grid.RowEnterPress += DoRowEnterPress;
        }

        internal void DoRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e) {
            e.Cancel = true;
        }
        internal void DoGridBeforeDataBind(object sender, System.EventArgs e) {
            // The row count comes from SaveData; with at least one row, Modify and Delete are
            // enabled and the method returns early, otherwise both are disabled.
            System.Collections.IList list = MainForm.Grid.SaveData();
            if (list.Count > 0) {
                ((System.Windows.Controls.Control)MainForm.FindControl<Button>("ModifyBtn")).IsEnabled = true;
                ((System.Windows.Controls.Control)MainForm.FindControl<Button>("DeleteBtn")).IsEnabled = true;
                return;
            }
            ((System.Windows.Controls.Control)MainForm.FindControl<Button>("ModifyBtn")).IsEnabled = false;
            ((System.Windows.Controls.Control)MainForm.FindControl<Button>("DeleteBtn")).IsEnabled = false;
        }
        internal void DoMainGridBDClick(object sender, System.EventArgs e) {

            int rowIndex = MainForm.Grid.SelectedRowIndex;
            IHashObject row = MainForm.Grid.SelectedRowData;

            // Both a non-negative selected index and non-null row data are required, or nothing
            // opens.
            if (rowIndex < 0 || row == null)
                return;

            CrmScheduleInputAction action = new CrmScheduleInputAction();
            // The selected row itself becomes the input action's PageParams, so the dialog
            // receives that schedule's fields.
            action.PageParams = row;
            action.ExecuteModal();
            // Refresh is attached to Closed, so the grid reloads however the dialog ends, unlike
            // DoAddClick which refreshes only on Ok.
            action.Form.Closed += delegate(object sender1, System.EventArgs e1)
            {
                RefreshPage(this.PageParams);
            };
        }
        
        /// <summary>
        /// 从外部添加日程
        /// </summary>
        internal void DoAddClick(object sender, System.EventArgs e)
        {
            CrmScheduleInputAction action = new CrmScheduleInputAction();
            action.ExecuteModal();
            // The add dialog gets no PageParams and refreshes the page only when it raises Ok.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                RefreshPage(this.PageParams);
            };
        }

        /// <summary>
        /// 从外部修修日程
        /// </summary>
        internal void DoModClick(object sender, System.EventArgs e)
        {
            int rowIndex = MainForm.Grid.SelectedRowIndex;
            IHashObject row = MainForm.Grid.SelectedRowData;

            if (rowIndex < 0 || row == null)
                return;

            CrmScheduleInputAction action = new CrmScheduleInputAction();
            // The continue button is hidden before the row is passed in; otherwise this follows
            // the double-click flow.
            action.Form.BtnContinue.IsVisible = false;
            action.PageParams = row;
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, System.EventArgs e1)
            {
                RefreshPage(this.PageParams);
            };
        }

        /// <summary>
        /// 日程信息查询条件
        /// </summary>
        internal void DoQryClick(object sender, System.EventArgs e)
        {
            CrmScheduleQtyAction action = new CrmScheduleQtyAction();
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Dialog data is tagged with cmode "Q" and the current user as createid, then
                // merged into PageParams, so this and every later refresh use these criteria.
                IHashObject data = action.Form.SaveData();
                data["cmode"] = "Q";
                data["createid"] = UserInfo.UserID;

                ((TextLabel)Form.FindControl<TextLabel>("searchTime")).Text = data.GetValue<string>("createbegindate") + " 至 " + data.GetValue<string>("createenddate");

                data.CopyTo(this.PageParams);

                RefreshPage(this.PageParams);
            };
        }

        /// <summary>
        /// 删除选中日程
        /// </summary>
        internal void DoDelClick(object sender, System.EventArgs e)
        {
            IHashObject row = MainForm.Grid.SelectedRowData;
            // Delete needs only row data; unlike modify, it does not check the selected index.
            if (row == null)
                return;
            GraspMessageBox.Confirm("日程【" + row.GetValue<string>("subject", "") + "】将被删除,是否继续？",
                                delegate(bool ok)
                                 {
                                     if (!ok)
                                     {
                                         return;
                                     }
                                    
                                    IHashObject sm = new HashObject();
                                    // The request carries only cmode "D" and the row's calid,
                                    // empty if missing; the integer result is not inspected and
                                    // the page refreshes regardless.
                                    sm["cmode"] = "D";
                                    sm["calid"] = row.GetValue<string>("calid", "");
                                    Service.ModifySchedule(sm,delegate(int result)
                                    {
                                         RefreshPage(this.PageParams);
                                    });
                                 }
                                );         
        }

        public void RefreshPage(IHashObject param)
        {
            // Row and page index are captured before the reload; the pager reloads that page with
            // param and then reselects the old row. Example: row 3 selected on page 2 gives page 2
            // reloaded and row 3 selected again.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(param,pageIndex,()=> ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
        }
    }
}
