/*
 * Shows the bulletin board as a report grid and attaches add, delete, modify, query, double-click
 * and Enter handlers to it. Initialize runs the base setup and then InitPage, which sets the
 * titles, creates the buttons and subscribes to the grid events. The bind and selection events
 * enable or disable the modify and delete buttons, finding them by name. Each action either opens
 * a CallInputAction or CallBoardQryAction dialog with a parameter object, or calls the service. It
 * then reloads through RefreshPage, which keeps the current page and reselects the previous row
 * index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using CarpaServer.Crm.Proxy;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Crm
{
    public class CallBoardForm : ReportPage<CallBoardFormServiceProxy>
    {
        public override void Initialize()
        {
            // InitPage follows the base setup, and HelpFileName later returns the Form.Title that
            // InitPage assigns.
            base.Initialize();
            InitPage();
        }

        public override String HelpFileName()
        {
            return Form.Title;
        }

        public override int Limit()
        {
            return -1;
        }

        public override OperatorLimit LimitType()
        {
            return base.LimitType();
        }

        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.IsReadOnly = false;
            MainForm.Grid.IsModifyOnly = true;
            MainForm.Grid.SummaryText = "";

            // The column keys subject, senderer, senddate and affrid are the same keys the
            // handlers read from SelectedRowData, so renaming one means changing those reads too.
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.TextColumn("主题", "subject", true, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(HHColumn.TextColumn("作者", "senderer", true, true, System.Windows.HorizontalAlignment.Left));
            Column ncol_5 = HHColumn.TextColumn("发布时间", "senddate", true, true, System.Windows.HorizontalAlignment.Left);
            // Only the publish-time column gets a fixed width of 160; the others take whatever
            // width TextColumn gives them.
            ncol_5.Width = new DataGridLength(160);
            columns.Add(ncol_5);
            columns.Add(HHColumn.TextColumn("文章ID号", "affrid", true, true, System.Windows.HorizontalAlignment.Left));

            return columns;
        }

        protected override void InitPage()
        {
            ///页面标题
            Form.Title = "公告板";
            MainForm.PageTitle.Text = "公告板";
            MainForm.PrintReport.ReportName = "公告板";

            #region 页面上方按钮 新增 删除 修改 查询

            // Each button goes into MainForm.Controls and into the BottomLeft strip. Its Name is
            // the key the FindControl calls in the grid handlers use, so ModifyBtn and DeleteBtn
            // must keep these names.
            Button AddBtn = new Button();
            AddBtn.Text = "新增";
            AddBtn.Name = "AddBtn";
            AddBtn.Click += DoAddClick;
            MainForm.Controls.Add(AddBtn);
            MainForm.BottomLeft.Items.Add(AddBtn);

            Button DeleteBtn = new Button();
            DeleteBtn.Text = "删除";
            DeleteBtn.Name = "DeleteBtn";
            DeleteBtn.Click += DoDelClick;
            MainForm.Controls.Add(DeleteBtn);
            MainForm.BottomLeft.Items.Add(DeleteBtn);

            Button ModifyBtn = new Button();
            ModifyBtn.Text = "修改";
            ModifyBtn.Name = "ModifyBtn";
            ModifyBtn.Click += DoModClick;
            MainForm.Controls.Add(ModifyBtn);
            MainForm.BottomLeft.Items.Add(ModifyBtn);

            Button SearchBtn = new Button();
            SearchBtn.Text = "查询";
            SearchBtn.Name = "QueryBtn";
            SearchBtn.Click += DoQryClick;
            MainForm.Controls.Add(SearchBtn);
            MainForm.BottomLeft.Items.Add(SearchBtn);

            #endregion

            ///回车进入事件
            MainForm.Grid.RowEnterPress += DoRowEnterPress;

            /////添加页面事件
            MainForm.Grid.BeforeDataBind += DoGridBeforeDataBind;
            MainForm.Grid.SelectionChanged += DoGridSelectionChanged;
            MainForm.Grid.RowDoubleClick += new EventHandler(DoMainGridBDClick);
        }

        #region 事件处理

        #region 权限检查
        /// <summary>
        /// Returns true when LimitUtils.Limit(410, OperatorLimit.Modify, 0) passes or when the
        /// operator is the current user. An empty operator returns false before either check. For
        /// example, senderer "" gives false, and a senderer equal to UserInfo.UserName gives true
        /// whatever the limit returns.
        /// </summary>
        private bool CheckLimit(string Operator)
        {
            if (Operator.Equals(""))
            {
                return false;
            }
            if (LimitUtils.Limit(410, OperatorLimit.Modify, 0) || Operator == UserInfo.UserName)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        internal void DoGridBeforeDataBind(Object sender, EventArgs e)
        {
            // SaveData gives the rows the grid holds when this event fires: any row enables modify
            // and delete, and an empty list disables both.
            IList list = MainForm.Grid.SaveData();
            if (list.Count > 0)
            {
                MainForm.FindControl<Button>("ModifyBtn").IsEnabled = true;
                MainForm.FindControl<Button>("DeleteBtn").IsEnabled = true;
            }
            else
            {
                MainForm.FindControl<Button>("ModifyBtn").IsEnabled = false;
                MainForm.FindControl<Button>("DeleteBtn").IsEnabled = false;
            }
        }

        internal void DoGridSelectionChanged(Object sender, EventArgs e)
        {
            int index = MainForm.Grid.SelectedRowIndex;
            IHashObject data = MainForm.Grid.SelectedRowData;
            // With no selected row, the buttons keep whatever state the last bind or selection
            // left them in.
            if (index < 0 || data == null)
            {
                return;
            }

            // A missing senderer reads as an empty string, which CheckLimit turns into false, so
            // such rows disable both buttons.
            if (CheckLimit(data.GetValue<string>("senderer", string.Empty)))
            {
                MainForm.FindControl<Button>("ModifyBtn").IsEnabled = true;
                MainForm.FindControl<Button>("DeleteBtn").IsEnabled = true;
            }
            else
            {
                MainForm.FindControl<Button>("ModifyBtn").IsEnabled = false;
                MainForm.FindControl<Button>("DeleteBtn").IsEnabled = false;
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        internal void DoAddClick(Object sender, EventArgs e)
        {
            //检查影子库状况
            AppUtilsClient.CheckActiveThrowMessage();

            // The dialog gets cMode "A", the fixed parent id "00000" and an empty type id, packed
            // under the single Params page parameter.
            CallInputAction action = new CallInputAction();
            IHashObject param = new HashObject();
            param["cMode"] = "A";
            param["Parid"] = "00000";
            param["Typeid"] = "";
            action.PageParams["Params"] = param;
            action.ExecuteModal();
            // The save handler is attached to the dialog's SaveBtn after ExecuteModal is called.
            // Each save sets flag 3 in this page's PageParams and reloads the current page.
            action.Form.SaveBtn.Click += (object sender1, EventArgs e1) =>
            {
                PageParams["flag"] = 3;
                RefreshPage(PageParams);
            };
        }

        /// <summary>
        /// 删除
        /// </summary>
        internal void DoDelClick(Object sender, EventArgs e)
        {
            //检查影子库状况
            AppUtilsClient.CheckActiveThrowMessage();

            int index = MainForm.Grid.SelectedRowIndex;
            IHashObject IHash = MainForm.Grid.SelectedRowData;
            if (index < 0 || IHash == null)
            {
                return;
            }

            //只有创建公告板的人以及拥有修改权限的人才可以修改
            if (!IHash.GetValue<string>("senderer", string.Empty).Equals(UserInfo.UserName) && !LimitUtils.Limit(410, OperatorLimit.Modify, 1))
            {
                // A user who is neither the sender nor passes LimitUtils.Limit(410,
                // OperatorLimit.Modify, 1) gets a silent return with no message.
                return;
            }

            String pm = "文章ID为[" + IHash.GetValue<string>("affrid") + "]将被删除,是否继续?";

            GraspMessageBox.Confirm(pm, (bool ok) =>
            {
                if (!ok)
                {
                    return;
                }

                // The delete request carries flag 2, the article id from the selected row and the
                // current user's id, and is sent only after the user confirms.
                IHashObject param = new HashObject();
                param["flag"] = 2;
                param["affrid"] = IHash.GetValue<string>("affrid");
                param["senderid"] = UserInfo.UserID;
                int rlt = Service.DeleteCallBoard(param);


                // Any non-zero result from DeleteCallBoard shows the failure message and skips the
                // reload; only 0 leads to the flag-3 refresh.
                if (rlt != 0)
                {
                    GraspMessageBox.Show("数据库操作失败，请稍后重试！！");
                    return;
                }

                PageParams["flag"] = 3;
                RefreshPage(PageParams);
            });

        }

        /// <summary>
        /// 修改
        /// </summary>
        internal void DoModClick(Object sender, EventArgs e)
        {
            //检查影子库状况
            AppUtilsClient.CheckActiveThrowMessage();

            int index = MainForm.Grid.SelectedRowIndex;
            IHashObject IHash = MainForm.Grid.SelectedRowData;
            if (index < 0 || IHash == null)
            {
                return;
            }

            //只有创建公告板的人以及拥有修改权限的人才可以修改
            if (!IHash.GetValue<string>("senderer", string.Empty).Equals(UserInfo.UserName) && !LimitUtils.Limit(410, OperatorLimit.Modify, 1))
            {
                return;
            }

            // Mode "M" passes the selected row's affrid as MID, alongside its subject, date and
            // sender.
            IHashObject param = new HashObject();
            param["cMode"] = "M";
            param["Parid"] = "00000";
            param["Typeid"] = "";

            param.SetValue("MID", IHash.GetValue<string>("affrid"));
            param.SetValue("subject", IHash.GetValue<string>("subject"));
            param.SetValue("senddate", IHash.GetValue<string>("senddate"));
            param.SetValue("senderer", IHash.GetValue<string>("senderer"));

            CallInputAction action = new CallInputAction();
            action.PageParams["Params"] = param;
            action.ExecuteModal();
            action.Form.SaveBtn.Click += (object sender1, EventArgs e1) =>
            {
                PageParams["flag"] = 3;
                RefreshPage(PageParams);
            };
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        internal void DoQryClick(Object sender, EventArgs e)
        {
            CallBoardQryAction action = new CallBoardQryAction();
            // Unlike add and modify, this Ok handler is attached before ExecuteModal. The query
            // form's SaveData, with flag 4 added, replaces PageParams as the parameters for this
            // reload.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = action.Form.SaveData();
                param["flag"] = 4;
                RefreshPage(param);
            };

            action.ExecuteModal();
        }

        //双击事件 打开修改界面
        internal void DoMainGridBDClick(object sender, EventArgs e)
        {
            //检查影子库状况
            AppUtilsClient.CheckActiveThrowMessage();

            int index = MainForm.Grid.SelectedRowIndex;
            IHashObject IHash = MainForm.Grid.SelectedRowData;
            if (index < 0 || IHash == null)
            {
                return;
            }

            // Mode "V" sends the same fields as modify, but with no permission check and no save
            // handler, so nothing here reloads the grid afterwards.
            IHashObject param = new HashObject();
            param["cMode"] = "V";
            param["Parid"] = "00000";
            param["Typeid"] = "";

            param.SetValue("MID", IHash.GetValue<string>("affrid"));
            param.SetValue("subject", IHash.GetValue<string>("subject"));
            param.SetValue("senddate", IHash.GetValue<string>("senddate"));
            param.SetValue("senderer", IHash.GetValue<string>("senderer"));
            
            CallInputAction action = new CallInputAction();
            action.PageParams["Params"] = param;
            action.ExecuteModal();
        }

        //回车进入事件 设置 e.Cancel = true；
        internal void DoRowEnterPress(Object sender, CancelEventArgs e)
        {
            // Cancelling the event stops the grid's own Enter handling, so Enter on a row does
            // nothing here.
            e.Cancel = true;
        }

        #endregion

        #region 公共方法

        public void RefreshPage(IHashObject param)
        {
            // The row and page indexes are read before the reload. The pager then fetches the same
            // page, and the callback reselects the same index, whatever row now sits there.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int PageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(param, PageIndex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }

        #endregion
    }
}
