/*
 * Shows the message history between the current user and an operator picked from a grid, filtered
 * by read state, date range and content text. Initialize puts the current time in both date boxes
 * and sizes both grids from the host size. doQuery and doSelected write their filters into the
 * shared PageParams and refresh the message grid's pager with them, so values set by one handler
 * stay in place for the other. doRendering colours the user's own messages green, and RowClick
 * passes bill messages on to IMUtils.ChatPanelDoOk.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.IM.Proxy;

namespace CarpaClient.IM
{
    /// <summary>
    /// 注释：IM历史通讯记录Action
    /// </summary>
    public class IMRecordsAction : PageAction<IMRecordsForm, IMRecordsServiceProxy>
    {
        #region Public Methods
        public override void Initialize()
        {
            base.Initialize();
            Form.BeginDate.Text = System.DateTime.Now.ToString();
            Form.EndDate.Text = System.DateTime.Now.ToString();

            var size = UIUtils.ApplicationHostSize;
            // Both grids are 270 units shorter than the host, so a host height of 900 gives grids
            // 630 high.
            Form.gridOperators.Height = size.Height - 270;
            Form.gridMessages.Height = size.Height - 270;
            Form.Loaded += (sender, e) =>
            {
                // The message grid's width depends on the operators grid's width as read once the
                // form has loaded. At 244 or more it is the host width minus 291, otherwise minus
                // 274, so a 1280-wide host gives 989 or 1006.
                var width = Form.gridOperators.ActualWidth;
                if (width >= 244)
                {
                    Form.gridMessages.Width = size.Width-291;
                }
                else
                {
                    Form.gridMessages.Width = size.Width - 274;
                }
            };
        }
        #endregion
        #region Event Handlers
        public void doQuery(object sender, System.EventArgs e)
        {
            // If either date is blank, both are cleared, so the query never gets only one bound.
            if (string.IsNullOrEmpty(Form.BeginDate.Text) || string.IsNullOrEmpty(Form.EndDate.Text))
            {
                Form.BeginDate.Text = string.Empty;
                Form.EndDate.Text = string.Empty;
            }
            PageParams["State"] = Form.ReadState.Value;
            // The receiver is the selected operator row's "userid", or an empty string when that
            // key is missing.
            PageParams["ReceiverID"] = Form.gridOperators.SelectedRowData.GetValue<string>("userid", string.Empty);//接收人编码
            PageParams["SenderID"] = UserInfo.UserID;//发送人编码
            PageParams["BeginDate"] = Form.BeginDate.Text;
            PageParams["EndDate"] = Form.EndDate.Text;
            PageParams["Content"] = Form.txtContent.Text;
            Form.gridMessages.Pager.Refresh(PageParams);
            // Content is reset after the refresh because doSelected does not set it, so the text
            // filter would otherwise carry over into its refresh.
            PageParams["Content"] = string.Empty;
        }

        public void doSelected(object sender, System.EventArgs e)
        {
            PageParams["ReceiverID"] = Form.gridOperators.SelectedRowData.GetValue<string>("userid", string.Empty);//接收人编码
            PageParams["SenderID"] = UserInfo.UserID;//发送人编码
            // Picking an operator drops the date range but keeps the State left by the last query.
            PageParams["BeginDate"] = string.Empty;
            PageParams["EndDate"] = string.Empty;
            Form.gridMessages.Pager.Refresh(PageParams);
        }


        /// <summary>
        /// 自己发的消息显示为绿色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            var data = e.RowData as Carpa.Collections.IHashObject;
            if (data != null && UserInfo.UserID == data.GetValue<string>("senderid", string.Empty))
                e.TextColor = "Green";
        }
        public void doDateChange(object sender, System.EventArgs e)
        {

        }

        #endregion
        #region Public Constructors
        public IMRecordsAction(IMRecordsForm form)
            : base(form) { }
        public IMRecordsAction() { }
        #endregion

        protected override IMRecordsForm CreateForm()
        {
            return GamlReader.LoadForm<IMRecordsForm>("IM/IMRecords.gaml");
        }

        internal void RowClick(object sender, System.EventArgs e)
        {
            var rowData = Form.gridMessages.SelectedRowData;
            // For both AskForBill and AuditingBill messages, ChatPanelDoOk is called with
            // AuditingBill, and only when billnumberid is above 0 (0 when missing).
            int messagetype = rowData.GetValue<int>("messagetype");
            //消息类型 申请单据 && 审核单据
            if (messagetype == (int)AlsaLix.MessageType.AskForBill || messagetype == (int)AlsaLix.MessageType.AuditingBill)
            {
                var billnumberid = rowData.GetValue<int>("billnumberid", 0);
                if(billnumberid>0)
                {
                     IMUtils.ChatPanelDoOk(AlsaLix.MessageType.AuditingBill, rowData);;
                } 
            }
        }
    }
}
