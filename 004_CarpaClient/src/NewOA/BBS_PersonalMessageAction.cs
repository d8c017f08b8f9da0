/*
 * Drives the personal message list page. Its handlers open the detail, send, search and desktop
 * pages, delete messages through the service proxy, and keep the grid's selection in step with a
 * select-all checkbox. Values pass between pages through PageParams. The send and search handlers
 * subscribe to the child form's Closed event before opening it, so the grid pager reloads with the
 * returned parameters once that child closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.NewOA.Proxy;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.NewOA {
	public class BBS_PersonalMessageAction : PageAction<BBS_PersonalMessageForm,BBS_PersonalMessageServiceProxy> {
		public BBS_PersonalMessageAction(BBS_PersonalMessageForm form) : base(form) {
		}

		public BBS_PersonalMessageAction() {
		}

		protected override BBS_PersonalMessageForm CreateForm() {
			return GamlReader.LoadForm<BBS_PersonalMessageForm>("NewOA/BBS_PersonalMessage.gaml");
		}

		public override void Initialize() {
			base.Initialize();
		}

        /// <summary>
        /// 查看详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShow(object sender, EventArgs e)
        {
            // Opens the detail page modally, passing the id of the grid's currently selected row
            // as its "id" parameter.
            PageAction frmAction = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalMessageDetailAction));
            IHashObject rowData = this.Form.grid.SelectedRowData;
            (frmAction.PageParams)["id"] =(rowData)["id"];
            frmAction.ExecuteModal();

        }

        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSend(object sender, EventArgs e)
        {
            PageAction frmAction = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalMsgSendAction));
            (frmAction.PageParams)["messagetype"] ="接收";
            (frmAction.PageParams)["messagelevel"] = "普通";
            (frmAction.PageParams)["messagetypeid"] = 0;
            (frmAction.PageParams)["msgtype"] = "send";
            // The handler is attached before ExecuteModal so it is in place when the send form
            // closes. It copies three values back into this page's parameters and reloads the grid
            // with them.
            frmAction.Form.Closed += (sender1, e1) =>
            {
                (this.PageParams)["messagetype"] =(frmAction.PageParams)["messagetype"];
                (this.PageParams)["messagelevel"] =(frmAction.PageParams)["messagelevel"];
                (this.PageParams)["messagetypeid"] =(frmAction.PageParams)["messagetypeid"];
                this.Form.grid.Pager.Refresh(this.PageParams);
            };
            frmAction.ExecuteModal();
        }

         /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBachDel(object sender, EventArgs e) {
            // Any exception raised while reading the selection or building the id string is caught
            // below and shown as a single notice instead of propagating.
            try
            {
                // Each selected item is read as an IHashObject and must carry an "id" value.
                IList arr = this.Form.grid.SelectedItems;
                if (arr.Count == 0)
                {
                    MessageBox.Show("请至少选择一条消息");
                    return;
                }
                String mymessageid = "";
                if (UIUtils.Confirm("您确定删除选中的消息吗?"))
                {
                    // Joins the quoted ids with a semicolon and two spaces. For selected ids 5 and
                    // 7 the loop yields '5';  '7'.
                    for (int i = 0; i < arr.Count; i++)
                    {
                        if (mymessageid == "")
                        {
                            mymessageid = "'" + ((IHashObject)arr[i])["id"].ToString() + "'";
                        }
                        else
                        {
                            mymessageid = mymessageid + ";  '" + ((IHashObject)arr[i])["id"].ToString() + "'";

                        }
                    }
                    // The grid reloads with this page's current parameters inside the service
                    // callback, once the delete call completes.
                    this.Service.DachDel(mymessageid, delegate()
                    {
                        this.Form.grid.Pager.Refresh(this.PageParams);
                    });
                }
            }
            catch
            {
                MessageBox.Show("目前没有可供删除的消息!");
            }
        }

          /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDel(object sender, EventArgs e)
        {
            if (UIUtils.Confirm("您确定删除选中的消息吗?"))
            {
                IHashObject rowData = this.Form.grid.SelectedRowData;
                // The selected row's id is converted to int for the single-delete call, and the
                // callback shows a confirmation message.
                this.Service.Del(Convert.ToInt32((rowData)["id"]), delegate() {
                    MessageBox.Show("消息删除成功！");
                });
            }
        }

        /// <summary>
        /// 全选按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelAll(object sender, EventArgs e) {
            // The sender is cast to the select-all checkbox, and its checked state decides whether
            // every grid row is selected or cleared.
            if (((Galbenia.Windows.Controls.CheckBox)sender).IsChecked)
            {
                this.Form.grid.SelectAll();
            }
            else {
                this.Form.grid.DeselectAll();
            }
        }

        /// <summary>
        /// 全选按钮变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            // The checkbox is checked only when the selected count equals the row count. On an
            // empty grid both counts are zero, so it ends up checked.
            if (this.Form.grid.SelectedItems.Count == this.Form.grid.RowCount)
            {
                this.Form.selAll.IsChecked = true;
            }
            else {
                this.Form.selAll.IsChecked = false;
            }
        }

        /// <summary>
        /// 鼠标移进事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            // Shows a hover tip with the given text on the row the mouse entered.
            new SetTipCustomerTraveler("鼠标双击查看详细消息").SetTipCustomer(sender, e);
        }
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSel(object sender, EventArgs e)
        {
            PageAction frmAction = ObjectFactory.Create<PageAction>(typeof(BBS_MessageSearchAction));
            frmAction.Form.Closed += (sender1, e1) =>
            {
                // The search page's own parameters, not this page's, are handed to the pager, so
                // the list reloads with the criteria set there.
                this.Form.grid.Pager.Refresh(frmAction.PageParams);
            };
            frmAction.ExecuteModal();
        }



        /// <summary>
        /// 跳转到桌面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGoto(object sender, EventArgs e)
        {

            // The desktop page is opened with ExecuteMDI rather than as a modal dialog.
            PageAction frmAction = ObjectFactory.Create<PageAction>(typeof(BBS_DesktopAction));
            frmAction.ExecuteMDI();
        }
    
	}
}
