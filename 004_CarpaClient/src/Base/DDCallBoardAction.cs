/*
 * Runs the page that sends a typed 钉钉 message to staff members picked in a grid. Initialize fills
 * the grid from GetDDEtype, and DoLoading adds its columns and attaches both button handlers. A
 * send click checks the selection and the text, then hands over to Send. Send saves one unsent
 * record for each picked row that has a phone number and gathers the phones and record ids into
 * two "|"-joined strings. It then pushes them in a single DDCommon.SendMessage call. A row without
 * a phone pauses the loop behind a message box, and ShowMsg carries that fact into the closing
 * alert.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Carpa.Collections;
using CarpaClient.Common;
using System.Collections.Generic;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using System.Linq;
using CarpaClient;
using System.Text;
using SelneFen.Base;

namespace CarpaClient.Base
{
    public class DDCallBoardAction : PageAction<DDCallBoardForm,DDCallBoardServiceProxy>
    {
		/// <summary>
		/// Reset to 0 at the start of every send click and set to 1 when any picked row has no
		/// phone; only the wording of the final alert reads it.
		/// </summary>
		int ShowMsg=0;//是否有手机号未录入的职员，0、没有 1、有
        #region 初始化本页方法在窗体事件之前
        public DDCallBoardAction(DDCallBoardForm form) : base(form) { }

        public DDCallBoardAction() : base() { }

        protected override DDCallBoardForm CreateForm()
        {
            return GamlReader.LoadForm<DDCallBoardForm>("Base/DDCallBoard.gaml");
        }
        #endregion

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // The grid rows come from the service and carry the "selected", "efullname", "tel" and
            // "etypeid" fields that the columns and Send read.
            this.Form.EtypeGrid.DataSource = this.Service.GetDDEtype();
			this.Form.Notice.Text = "注：1、在\"云商通-钉钉传输客服端\"上正确设置了\"钉钉关联信息\"\r\n\t\t"+
			"2、钉钉消息发送对象，已被加入了所关联钉钉企业群中";
        }
        #endregion

        #region 窗体事件 ☆☆☆☆☆

        /// <summary>
        /// The send and history buttons are attached only here, so neither button is wired until
        /// this runs.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            this.InitGrid();
			this.Form.BtnSend.Click += this.BtnSend_Click;
			this.Form.BtnSendHistory.Click += this.BtnSendHistory_Click;
        }
        #endregion

        #region 窗体初始化数据
        public void InitGrid()
        {
            this.Form.EtypeGrid.ConfigID = 979;
            // Column 0 is the check column bound to "selected", and it is the one marked as not
            // hideable.
            this.Form.EtypeGrid.Columns.Add(HHColumn.MultSelectColumn(true, "选择", "selected", true));
            this.Form.EtypeGrid.Columns[0].AllowHide = false;
            this.Form.EtypeGrid.Columns.Add(HHColumn.TextColumn("职员全名", "efullname", true,true));
            this.Form.EtypeGrid.Columns.Add(HHColumn.TextColumn("手机号", "tel", true, true));
			this.Form.EtypeGrid.Columns.Add(HHColumn.TextColumn("etypeid", "etypeid", false,true));
        }
        #endregion

        #region 窗体校验
        public void CheckSelected()
        {
            // An empty selection fails the check with the given message before any text check is
            // made.
            UIUtils.CheckError(this.Form.EtypeGrid.SelectedItems.Count < 1,"请选择职员！");
        }
        #endregion

		#region 查看发送历史
		private void BtnSendHistory_Click(object sender, EventArgs e)
		{
			DDSendHistory form = new DDSendHistory();
			form.PageParams["mode"] = "Manual";
			form.ExecuteModal();
		}
		#endregion

		#region 发送
		private void BtnSend_Click(object sender, EventArgs e)
		{
			ShowMsg = 0;
			string message = this.Form.Messages.Text.Trim();
			CheckSelected();
			UIUtils.CheckError(string.IsNullOrEmpty(message), "发送内容不能为空！");
			// Length is counted on the trimmed text, so 150 characters pass and 151 fail.
			UIUtils.CheckError(message.Length>150,"发送内容超过字数限制");
			var lists = this.Form.EtypeGrid.SelectedItems;
			StringBuilder tels = new StringBuilder();
			StringBuilder ids = new StringBuilder();
			// Send starts at row 0 with empty builders. The same builders are passed on when a
			// paused send resumes, so one push covers every recorded row.
			this.Send(0, lists, message, tels, ids);	
        }

		/// <summary>
		/// index is where the loop starts. A missing phone returns from this call and the message
		/// box callback calls it again at the next row with the same builders.
		/// </summary>
		public void Send(int index,System.Collections.IList lists, string message, StringBuilder tels,StringBuilder ids)
		{
			{
				for (int i = index; i < lists.Count; i++)
				{
					IHashObject item = (IHashObject)lists[i];
					string tel = item.GetValue<string>("tel", "");
					string etypename = item.GetValue<string>("efullname", "");
					if (string.IsNullOrEmpty(tel))
					{
						string msg=etypename+"的手机号不存在，请在职员基本信息里录入！";
						GraspMessageBox.Show(msg,
						delegate
						{
							// Resumes at the row after the one that has no phone, so that row gets
							// no record and no push.
							this.Send(i + 1, lists, message, tels, ids);
						});
						
						ShowMsg = 1;
						return;
					}
					// The record id is the service value plus one, so 41 gives a saved id of 42;
					// the service is asked again for every row.
					int id = (this.Service.GetDDMessageID());
					id++;
					IHashObject recordParam = new HashObject();
					recordParam["id"] = id;
					recordParam["message"] = message;
					// Manual sends are stored with sendid 0, whereas DDCommon.AutoSendMessage
					// stores 1.
					recordParam["sendid"] = 0;//发送状态：0、未发送 1、已发送
					recordParam["tel"] = tel;
					recordParam["fullname"] = etypename;
					this.Service.SaveDDMessageRecord(recordParam);
					// After two rows the builders hold "tel1|tel2|" and "42|43|".
					tels.Append(tel);
					tels.Append("|");
					ids.Append(id);
					ids.Append("|");
				}
				//循环完毕后再推送钉钉消息
				if (!String.IsNullOrEmpty(tels.ToString()))
				{
					// The trailing "|" is removed, so "42|43|" becomes "42|43". If every row
					// lacked a phone, nothing is pushed and no alert is shown.
					string tell = tels.ToString().Substring(0, tels.ToString().Length - 1);
					string Ids = ids.ToString().Substring(0, ids.ToString().Length - 1);
					this.Form.Messages.Text = "";
					DDCommon.SendMessage(tell, message, Ids,CarpaClient.UserInfo.DataBase);
					// The condition is always true, so the alert always appears, with text chosen
					// by ShowMsg.
					UIUtils.CheckAlert(true,ShowMsg==0?"发送消息完成！":"发送消息完成，手机号不存在的未发送！");
				}
			}
		}
		#endregion
    }
}
