/*
 * Shows a paged grid of sent-message history and lets the user filter it by send result, read a
 * message, resend a failed one, or clear records before a chosen date. `Mode` and `MsgType` come
 * from the page parameters and decide the title, the grid columns, which send routine is used and
 * the scope of deletion. `InitPage` builds the filter and buttons and hooks grid events. After
 * every data bind or selection change, `SetBtnState` re-enables the buttons. Reloads go through
 * the pager with the current `PageParams` and then put the old row selection back.
 */
using CarpaClient;
using CarpaClient.Base;
using CarpaClient.Common;
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaServer.Base.Proxy;
using System.Windows;
using SelneFen.Common;
using GraspControls;
using SelneFen;
using Carpa.Collections;
using Galbenia.Windows.Common;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace SelneFen.Base
{
    public class DDSendHistory : ReportPage<DDSendHistoryServiceProxy>
    {
        /// <summary>
        /// Has no default. Only "Manual" and "Auto" are tested, so any other value or a missing one
        /// gets the non-Manual caption and no send-type column.
        /// </summary>
        private string Mode
        {
            get
            {
                return PageParams.GetValue<string>("mode");
            }
        }
        /// <summary>
        /// Defaults to empty. Only the exact value "SMS" takes the SMS branches, and every other
        /// value, empty included, takes the other branch.
        /// </summary>
        private string MsgType
        {
            get
            {
                return PageParams.GetValue<string>("msgType", "");
            }
        }
        /// <summary>
        /// `SetBtnState` finds its buttons by name, so it depends on `InitPage` having already
        /// added "RefSend" and "ViewHistory".
        /// </summary>
        public override void Initialize()
        {
            SetBtnState();
        }
        protected override IList<Column> AppendGridColumns()
        {
            // Builds the column list from `Mode` and `MsgType` on a fixed 900 by 350 grid. For
            // example, Auto with SMS yields seven columns: phone, card number, time, send type,
            // content, success text and return message. Manual with any other type yields five,
            // ending with the success drop-down.
            MainAction.isTree = false;
            MainForm.Grid.AutoHeight = false;
            MainForm.Grid.AutoWidth = false;
            MainForm.Grid.Height = 350;
            MainForm.Grid.Width = 900;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.TextColumn(
                "手机号码",
                "sendeusercode",
                true,
                true, 
                HorizontalAlignment.Left));

            // Only this caption changes with `Mode`, and both cases bind the same field.
            columns.Add(HHColumn.TextColumn(
                 Mode == "Manual" ? "联系人名称" : "会员卡号",
                "sendefullname",
                true,
                true,
                 HorizontalAlignment.Left));

            columns.Add(HHColumn.DateTimeColumn(
                "发送时间",
                "sendtime",
                true,
                true));
            // Shows the numeric `sendtype` field as its matching label, and only in Auto mode.
            if (Mode == "Auto")
            {
                DropDownColumn typeColumn = new DropDownColumn();
                typeColumn.Width = new DataGridLength(120);
                typeColumn.DataField = "sendtype";
                typeColumn.Caption = "发送类型";
                typeColumn.Items.Add(new ListItem { Text = "会员储值", Value = 1 });
                typeColumn.Items.Add(new ListItem { Text = "会员消费(积分)", Value = 2 });
                typeColumn.Items.Add(new ListItem { Text = "会员消费(储值)", Value = 3 });
                typeColumn.Items.Add(new ListItem { Text = "会员消费(积分+储值)", Value = 4 });
                typeColumn.Items.Add(new ListItem { Text = "会员积分兑换商品", Value = 5 });
                typeColumn.Items.Add(new ListItem { Text = "会员积分转储值", Value = 6 });
                typeColumn.Items.Add(new ListItem { Text = "会员生日", Value = 7 });
                columns.Add(typeColumn);
            }
            columns.Add(HHColumn.TextColumn(
                  "发送内容",
                  "sendmessage",
                  true,
                  true,
                  HorizontalAlignment.Left));
            // For SMS, the success flag and the return message are shown as plain text fields.
            // Other types show the numeric `sendsuccess` code as a label, running from -1 to 2.
            if (MsgType == "SMS")
            {
                columns.Add(HHColumn.TextColumn(
                   "是否发送成功",
                   "issendsuccess",
                   true,
                   true,
                   HorizontalAlignment.Left));
                columns.Add(HHColumn.TextColumn(
                   "返回消息",
                   "returnmsg",
                   true,
                   true,
                   HorizontalAlignment.Left));
            }
            else
            {
                DropDownColumn typeColumn = new DropDownColumn();
                typeColumn.Width = new DataGridLength(120);
                typeColumn.DataField = "sendsuccess";
                typeColumn.Caption = "是否发送成功";
                typeColumn.Items.Add(new ListItem { Text = "失败", Value = -1 });
                typeColumn.Items.Add(new ListItem { Text = "未发送", Value = 0 });
                typeColumn.Items.Add(new ListItem { Text = "发送中", Value = 1 });
                typeColumn.Items.Add(new ListItem { Text = "成功", Value = 2 });
                columns.Add(typeColumn);
            }
            return columns;
        }
        /// <summary>
        /// 重新加载数据
        /// </summary>
        public void LoadBrGridData()
        {
            // Both the row and the page index are read before the refresh, because the refresh
            // rebinds the grid. The callback then selects the same row index on the same page.
            var selectRowIndex = MainForm.Grid.SelectedRowIndex;
            var oldPageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, oldPageIndex, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, selectRowIndex);

            });
        }
        /// <summary>
        /// 清除历史数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDeleteHistory(object sender, EventArgs e)
        {
            // Opens a date dialog and attaches to its Ok event. Nothing is deleted until the user
            // also confirms the second prompt.
            SendHistoryDateAction action = new SendHistoryDateAction();
            action.ExecuteModal();
            action.Form.Ok += delegate(object serder1, System.ComponentModel.CancelEventArgs e1)
            {

                GraspMessageBox.Confirm("是否清除" + action.date + "前的历史消息？", delegate(bool OK)
                {
                    if (OK)
                    {
                        // The deletion is limited to records before the chosen date for the
                        // current `Mode` and `MsgType`. The grid reloads only after the completion
                        // message is dismissed.
                        this.Service.DeleteSendHistory(action.date,Mode,MsgType);
                        GraspMessageBox.Show("清除历史消息完成！", () => LoadBrGridData());
                    }
                });
            };
                
            
        }
        /// <summary>
        /// 查看内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoViewHistory(object sender, EventArgs e)
        {
           IHashObject data = this.MainForm.Grid.SelectedRowData;
           // Returns silently when no row is selected or the row has no message text.
           if (data == null) return;
           String content = data.GetValue<String>("sendmessage", "");
           if (CustomString.Empty(content))return;
           GraspMessageBox.Show(content,"发送内容");
            
        }
        /// <summary>
        /// 重新发送消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRefSend(object sender, EventArgs e)
        {
            // Nothing happens unless the grid has a usable selected row.
            if(!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
                return;
            GraspMessageBox.Confirm("是否重新发送消息？", delegate(bool OK)
            {
                    if (OK)
                    {
                        // The row is read again inside the confirm callback, so the resend uses
                        // whatever is selected when the user answers.
                        IHashObject data = this.MainForm.Grid.SelectedRowData;
                        if (data != null)
                        {
                            if (MsgType == "SMS")
                            {
                                // SMS resends pass the row id (defaulting to "0"), the text, the
                                // phone number and the `flag` field to the SMS helper.
                                String smsID =data.GetValue<String>("id","0");
                                String M_cNote = data.GetValue<String>("sendmessage", "");
                                String M_cMemberMobileTel = data.GetValue<String>("sendeusercode", "");
                                String M_cManager = data.GetValue<String>("flag", "");
                                CarpaClient.SMS.SMSCommon.SendSMS(M_cMemberMobileTel, M_cNote, smsID, M_cManager);
                                
                            }
                            else
                            {
                                String smsID = data.GetValue<String>("id", "0");
                                String sContent = data.GetValue<String>("sendmessage", "");
                                String sReceiver = data.GetValue<String>("sendeusercode", "");
                                // Other message types are resent to the same receiver code through
                                // `DDCommon`, using the current user's database.
                                DDCommon.SendMessage(sReceiver, sContent,smsID, CarpaClient.UserInfo.DataBase);
                                
                            }

                            // Reloads the current page after the message box closes, so the
                            // refreshed send status shows up.
                            GraspMessageBox.Show("发送消息完成！", () => LoadBrGridData());
                        }
                    }
            });
            
            
        }
        internal void AfterDataBind(object sender, EventArgs e)
        {
            SetBtnState();
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
        }
        public void SetBtnState()
        {
            // Both buttons are disabled first, so any early return below leaves them off.
            GraspButton refSend = this.Form.FindControl<GraspButton>("RefSend");
            refSend.IsEnabled = false;
            GraspButton btnViewHistory = this.Form.FindControl<GraspButton>("ViewHistory");
            btnViewHistory.IsEnabled = false;
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
                return;
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null) return;
            // The value defaults to "1" when the field is missing, which keeps Resend disabled.
            // For example, a row with `sendsuccess` -1 yields "-1" and enables Resend, while "1"
            // or a missing field disables it.
            String sendSuccess = data.GetValue<String>("sendsuccess", "1");
            String sendsuccess = data.GetValue<String>("sendmessage", "");
            refSend.IsEnabled = sendSuccess != "1";
            // View Content is enabled only when the row's message text is non-empty.
            btnViewHistory.IsEnabled = CustomString.Empty(sendsuccess) ? false : true;
        }
        internal void DoFilterChange(object sender, EventArgs e)
        {
            // The filter sends its selected index, not the item Value. The indexes 0, 1 and 2 line
            // up with the item values, so picking the third item sends filter = 2.
            int status = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            PageParams["filter"] = status;

            var selectRowIndex = MainForm.Grid.SelectedRowIndex;
            var oldPageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, oldPageIndex, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, selectRowIndex);
                // After the refresh, focus returns to the filter so the user can keep changing it.
                this.MainForm.FindControl<DropDownEdit>("Filter").Focus();

            });

        }
        void Grid_SelectionChanged(object sender, System.EventArgs e)
        {
            SetBtnState();
        }


        protected override void InitPage()
        {
            // `MsgType` only affects the title when `Mode` is not "Manual". Manual always gets the
            // same title.
            this.Form.Title = MsgType == "SMS" ? (Mode == "Manual" ? "发送历史" : "会员短信查询") :
                (Mode == "Manual" ? "发送历史" : "会员消息查询");
            this.MainForm.PageTitle.Text = this.Form.Title;
            
            /*添加查询控件*/
            DropDownEdit filter = new DropDownEdit();
            filter.Label = "是否发送成功";
            filter.Name = "Filter";
            // Starts on the "show all" entry, index 0, before any handler is attached.
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.ReadOnly;
            filter.Change += new EventHandler(DoFilterChange);
            filter.Width = 150;
            filter.Items.Add(new ListItem { Text = "显示全部", Value = 0 });

            filter.Items.Add(new ListItem { Text = "是", Value = 1 });
            filter.Items.Add(new ListItem { Text = "否", Value = 2 });
            this.MainForm.Controls.Add(filter);
            // Each control is added both to `MainForm.Controls` and to a layout area. The
            // `Controls` entry is what makes `FindControl` by name work later.
            this.MainForm.FirstRight.Items.Add(filter);
            /*清除历史*/
            GraspButton btnDeleteHistory = new GraspButton();
            btnDeleteHistory.Text = "清除历史";
            btnDeleteHistory.Name = "DeleteHistory";
            btnDeleteHistory.Click += new EventHandler(DoDeleteHistory);
            this.MainForm.Controls.Add(btnDeleteHistory);
            this.MainForm.BottomLeft.Items.Add(btnDeleteHistory);
            /*查看内容*/
            GraspButton btnViewHistory = new GraspButton();
            btnViewHistory.Text = "查看内容";
            btnViewHistory.Name = "ViewHistory";
            btnViewHistory.Click += new EventHandler(DoViewHistory);
            this.MainForm.Controls.Add(btnViewHistory);
            this.MainForm.BottomLeft.Items.Add(btnViewHistory);
            /*重发消息*/
            GraspButton btnReSend = new GraspButton();
            btnReSend.Text = "重新发送";
            btnReSend.Name = "RefSend";
            btnReSend.Click += new EventHandler(DoRefSend);
            this.MainForm.Controls.Add(btnReSend);
            this.MainForm.BottomRightLeft.Items.Add(btnReSend);

            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.Grid.ShowFooter = false;
            this.MainForm.Help.IsVisible = false;
            this.MainForm.Print.IsVisible = false;
            this.MainForm.Screening.IsVisible = false;

            // These three hooks keep the buttons in step with each reload and selection, and turn
            // off grid features once the grid has loaded.
            this.MainForm.Grid.AfterDataBind += new EventHandler(AfterDataBind);
            this.MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
            this.MainForm.Grid.SelectionChanged += new EventHandler(Grid_SelectionChanged);
            
        }


    }
}
