/*
 * Lists online users in a multi-select grid and opens a modal message-sending page addressed to
 * the selected rows. doChange enables the send button only while rows are selected and keeps the
 * select-all checkbox in step with the selection. doSelAll applies the checkbox state back to the
 * grid.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// PageAction: NewOA.BBS_PersonalOnlineUserAction
    /// </summary>
    public class BBS_PersonalOnlineUserAction : PageAction<BBS_PersonalOnlineUserForm, 
                                                            BBS_PersonalOnlineUserServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        //发邮件
        public void doSend(object sender, EventArgs e)
        {
            // For each selected row, szname collects etypeid_usertypeid ending in ";" and sztypeid
            // collects username ending in ",". Two rows therefore give strings like "a;b;" and
            // "x,y,". With no selection both stay empty, but the send page still opens.
            string szname = "";
            string sztypeid = "";
            if (this.Form.grid.SelectedItems.Count != 0)
            {
                for (int i = 0; i < (this.Form.grid.SelectedItems.Count); i++)
                {
                    szname = szname + ((HashObject)(this.Form.grid.SelectedItems[i]))["etypeid_usertypeid"]+ ";";
                    sztypeid = sztypeid + ((HashObject)(this.Form.grid.SelectedItems[i]))["username"]+ ",";
                }
            }
             // The receiver fields on this form receive the same two strings that are passed to
             // the send page.
             this.Form.receivername.Value = szname;
             this.Form.receivertypeid.Value = sztypeid;
             //打开发件箱
            PageAction MessageAction = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalMsgSendAction));
             MessageAction.PageParams["szname"] = szname;
             MessageAction.PageParams["sztypeid"] = sztypeid;
             // msgtype "send" travels with the two receiver strings, and the send page opens
             // modally.
             MessageAction.PageParams["msgtype"] = "send";
             MessageAction.ExecuteModal();
        }
         //全选与取消全选
        public void doSelAll(object sender, EventArgs e)
        {
            if (this.Form.selall.IsChecked)
                this.Form.grid.SelectAll();
            else
                this.Form.grid.DeselectAll();
        }
        /// <summary>
        /// Recomputes button and checkbox state from the grid's selection count whenever a column
        /// change fires.
        /// </summary>
        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            int selectcount = this.Form.grid.SelectedItems.Count;
            if (selectcount >0)
            {
                this.Form.SendMesg.IsEnabled = true;
            }
            else
            {
                this.Form.SendMesg.IsEnabled = false;
            }
            //设置全选按钮与全选状态一致
            if (this.Form.grid.SelectedItems.Count == this.Form.grid.DisplayRowCount)
            {
                // The checkbox is checked only when the selected count equals the displayed row
                // count. A grid showing no rows with nothing selected also counts as all selected.
                this.Form.selall.IsChecked = true;
            }
            else
            {
                this.Form.selall.IsChecked = false;
            }

        }
        #region Contructor
        public BBS_PersonalOnlineUserAction(BBS_PersonalOnlineUserForm form)
            : base(form)
        {
        }

        public BBS_PersonalOnlineUserAction()
        {
        }
        #endregion
        protected override BBS_PersonalOnlineUserForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_PersonalOnlineUserForm>("NewOA/BBS_PersonalOnlineUser.gaml");
        }
    }
}
