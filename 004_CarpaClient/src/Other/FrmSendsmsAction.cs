/*
 * Composes an SMS and collects recipient numbers in a grid. FormShow seeds one blank placeholder
 * row, and the BeforeDataBind handler re-adds it when the list is empty and drops it once a second
 * row exists. Numbers arrive either by typing in Num and pressing Enter, or as contacts of a
 * chosen btype or etype fetched by GetSmSContact; both paths skip numbers GetRowIndexById already
 * finds. Sending reads the stored account name and password, checks the text, joins all grid
 * numbers with commas and calls SmsSendMessage. Rows are removed after confirmation through the
 * delete button or the Delete key.
 */
namespace CarpaClient.Other
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Tc;
    using CarpaClient;
	using CarpaServer.Other.Proxy;
	using GraspControls;
	using System.Windows.Input;
	using System.Windows.Controls.Primitives;
	using System.Windows.Controls;


	public class FrmSendsmsAction : PageAction<FrmSendsmsForm, FrmSendsmsServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			FormShow();
			// Example: placeholder plus one typed number gives two rows with an empty first
			// sendnum, so the placeholder is removed.
			Form.Grid.BeforeDataBind += new EventHandler(delegate(object sender, EventArgs e)
				{
					IList list = Form.Grid.DataSource;
					if (list.Count < 1)
					{
						IHashObject obj2 = new HashObject();
						obj2["sendnum"] = "";
						obj2["sendname"] = "";
						obj2["typeid"] = "";
						obj2["flag"] = "";
						list.Add(obj2);
						Form.Grid.DataSource = list;
					}
					else if ((list.Count > 1) && (((IHashObject) list[0]).GetValue<string>("sendnum") == ""))
					{
						list.RemoveAt(0);
						Form.Grid.DataSource = list;
					}
				});
			// Key handlers are attached after FormShow has bound the initial row.
			Form.Grid.KeyUp += new KeyEventHandler(DoRowKeyUp);
			Form.Comment.KeyDown += new EventHandler<KeyEventArgs>(Comment_KeyDown);
			Form.Num.KeyDown += new EventHandler<KeyEventArgs>(Num_KeyDown);
		}

		private void Num_KeyDown(object sender, KeyEventArgs e)
		{
			// 13 is the Enter key code.
			if (e.PlatformKeyCode == 13)
			{
				string text = Form.Num.Text.Trim();
				if (text != string.Empty)
				{
					// An existing number shows a message, refocuses the box and adds nothing.
					int rowIndex = GetRowIndexById(text);
					if (rowIndex >= 0)
					{
						GraspMessageBox.Show("号码重复,请重新输入");
						Form.Num.Focus(true);
						return;
					}
					IList list = new System.Collections.ArrayList();
					HashObject item = new HashObject();
					// The new row is appended to the grid's own list and the list is reassigned so
					// BeforeDataBind runs and can drop the placeholder.
					list = Form.Grid.DataSource;
					item["sendnum"] = text;
					item["sendname"] = "";
					item["typeid"] = "";
					item["flag"] = "";
					list.Add(item);
					Form.Grid.DataSource = list;
					Form.Num.Text = string.Empty;
					Form.Num.Focus(true);
				}
			}
		}


		public void FormShow()
		{
			IList list = new System.Collections.ArrayList();
			HashObject item = new HashObject();
			item["sendnum"] = "";
			item["sendname"] = "";
			item["typeid"] = "";
			item["flag"] = "";
			list.Add(item);
			Form.Grid.DataSource = list;
		}

		internal void DoFormClosing(object sender, CancelEventArgs e)
		{
		}

		internal void DoUseSetClick(object sender, EventArgs e)
		{
			// Opens the SMS settings page modally.
			FrmSmsSetAction action = new FrmSmsSetAction();
			action.ExecuteModal();
		}

		internal void DoDelClick(object sender, EventArgs e)
		{
            int rowIndex;
			if (!AppUtilsClient.CheckGridRow(Form.Grid, -1, 0))
			{
				return;
			}
			IHashObject selectedRowData = Form.Grid.SelectedRowData;
			string strNum = selectedRowData.GetValue<string>("sendnum", string.Empty);
			// A row with an empty sendnum, such as the placeholder, is not deleted.
			if (strNum == string.Empty)
			{
				return;
			}
			string strMessage = "确认删除联系号码【" + strNum + "】？";
			// The index is captured before the confirm box because the callback runs after the
			// user answers.
			rowIndex = Form.Grid.SelectedRowIndex;
			GraspMessageBox.Confirm(strMessage, new MessageBoxConfirmClosedHandler(delegate(bool Ok) {
				if (Ok)
				{
					int rowCount = Form.Grid.RowCount;
					IList list = Form.Grid.DataSource;
					if (list.Count > 0)
					{
						list.RemoveAt(rowIndex);
					}
					Form.Grid.DataSource = list;
					if (Form.Grid.DataSource.Count == 0)
					{
						return;
					}
					// When the deleted row was the last of several, the new last row is selected;
					// otherwise the same index, now holding the following row, stays selected.
					// Example: 3 rows, delete index 2, select RowCount - 1 = 1.
					Form.Grid.SelectedRowIndex = ((rowIndex == (rowCount - 1)) && (rowIndex != 0)) ? (Form.Grid.RowCount - 1) : rowIndex;
				}
			}));
		}


		internal void DoSendClick(object sender, EventArgs e)
		{
			FrmSmsModPwdServiceProxy proxy = new FrmSmsModPwdServiceProxy();
			string nameOrPass = proxy.GetNameOrPass("SmSName");
			string strSmpass = proxy.GetNameOrPass("SmSPass");
			// Both the stored account name and password must be non-empty.
			UIUtils.CheckError((nameOrPass == string.Empty) || (strSmpass == string.Empty), "请先配置账户信息");
			string text = Form.Comment.Text.Trim();
			if (text == string.Empty)
			{
				GraspMessageBox.Show("发送内容不能为空");
				Form.Comment.Text = string.Empty;
				return;
			}
			// Content is limited to 150 characters after trimming.
			UIUtils.CheckError(text.Length > 150, "发送内容超过字数限制");
			string str4 = string.Empty;
			string str5 = string.Empty;
			IList list = new System.Collections.ArrayList();
			IHashObject obj2 = new HashObject();
			list = Form.Grid.DataSource;
			int rowCount = Form.Grid.RowCount;
			// Every row's sendnum is joined with commas, e.g. two rows give "a,b" with no trailing
			// comma.
			for (int i = 0; i < rowCount; i++)
			{
				obj2 = (HashObject) list[i];
				str4 = obj2.GetValue<string>("sendnum", string.Empty);
				str5 = str5 + str4;
				if (i < (rowCount - 1))
				{
					str5 = str5 + ",";
				}
			}
			IHashObject obj3 = new HashObject();
			obj3["account"] = nameOrPass;
			obj3["password"] = strSmpass;
			obj3["recvs"] = str5;
			obj3["content"] = text;
			// The server's reply text is shown as-is on success.
			Service.SmsSendMessage(obj3, new WebServiceSucceedEventHandler<string>(delegate(string strInfo) {
					GraspMessageBox.Show(strInfo);
			}));
		}

		private int GetRowIndexById(string num)
		{
			int index = -1;
			// SaveData commits pending edits before the scan; the first matching index is
			// returned, or -1 when none matches or the list is null.
			Form.Grid.SaveData();
			IList dataSource = Form.Grid.DataSource;
			if (dataSource != null)
			{
				IHashObject obj2 = new HashObject();
				for (int i = 0; i < dataSource.Count; i++)
				{
					obj2 = (HashObject) dataSource[i];
					string str = obj2.GetValue<string>("sendnum").ToString();
					if (str == num)
					{
						index = i;
						break;
					}
				}
			}
			return index;
		}

		private string GetCellValue(int row, string colName)
		{
			IHashObject data = new HashObject();
			data = Form.Grid.GetRowData(row);
			return data.GetValue<string>(colName);
		}

		internal void DoDWClick(object sender, EventArgs e)
		{
			// The selector is set to btype mode; on OK the first selected row's btypeid is sent
			// with flag "B".
			TcBasePageAction action = new TcBasePageAction();
			GraspXWSelectorEdit edit = new GraspXWSelectorEdit();
			edit.TypeName = "btype";
			edit.ModeName = "balltypemode";
			action.Form.Tag = edit;
			action.PageParams["basetype"] = "b";
			action.PageParams["parid"] = "00000";
			action.PageParams["flag"] = false;
			action.PageParams["havqty"] = false;
			action.PageParams["modename"] = "balltypemode";
			action.PageParams["displaystop"] = 1;
			action.PageParams["btypeid"] = string.Empty;
			int rowCount = Form.Grid.RowCount;
			action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object serder1, CancelEventArgs e1) {
				IHashObjectList returnRowDataList = ((TcBasePageAction) action.Form.Action).ReturnRowDataList;
				string str = returnRowDataList[0].GetValue<string>("btypeid").ToString();
				IHashObject data2 = new HashObject();
				data2["nfid"] = str;
				data2["flag"] = "B";
				// Returned contacts are appended only when the grid list already has rows, and
				// only if their number is not present yet.
				Service.GetSmSContact(data2, new WebServiceSucceedEventHandler<IList>(delegate(IList List) {
					IList list2 = Form.Grid.DataSource;
					if (list2.Count > 0)
					{
						IHashObject obj3 = new HashObject();
						for (int j = 0; j < List.Count; j++)
						{
							obj3 = (IHashObject) List[j];
							string strNum = obj3.GetValue<string>("sendnum");
							if (GetRowIndexById(strNum) == -1)
							{
								list2.Add(obj3);
							}
						}
					}
					Form.Grid.DataSource = list2;
				}));
			});
			action.ExecuteModal();
		}

		internal void DoZYClick(object sender, EventArgs e)
		{
			// Same flow as DoDWClick, but for etype, sending etypeid with flag "E".
			TcBasePageAction action = new TcBasePageAction();
			GraspXWSelectorEdit edit = new GraspXWSelectorEdit();
			edit.TypeName = "etype";
			edit.ModeName = "ealltypemode";
			action.Form.Tag = edit;
			action.PageParams["basetype"] = "e";
			action.PageParams["parid"] = "00000";
			action.PageParams["flag"] = false;
			action.PageParams["havqty"] = false;
			action.PageParams["modename"] = "ealltypemode";
			action.PageParams["displaystop"] = 1;
			action.PageParams["etypeid"] = string.Empty;
			int rowCount = Form.Grid.RowCount;
			action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object serder1, CancelEventArgs e1) {
				IHashObjectList returnRowDataList = ((TcBasePageAction) action.Form.Action).ReturnRowDataList;
				string str = returnRowDataList[0].GetValue<string>("etypeid").ToString();
				IHashObject data2 = new HashObject();
				data2["nfid"] = str;
				data2["flag"] = "E";
				Service.GetSmSContact(data2, new WebServiceSucceedEventHandler<IList>(delegate(IList List) {
					IList list2 = Form.Grid.DataSource;
					if (list2.Count > 0)
					{
						IHashObject obj3 = new HashObject();
						for (int j = 0; j < List.Count; j++)
						{
							obj3 = (IHashObject) List[j];
							string strNum = obj3.GetValue<string>("sendnum");
							if (GetRowIndexById(strNum) == -1)
							{
								list2.Add(obj3);
							}
						}
					}
					Form.Grid.DataSource = list2;
				}));
			});
			action.ExecuteModal();
		}
        internal void DoRowKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            int k = e.PlatformKeyCode;
            // 46 is the Delete key code; the key is marked handled and DoDelClick does the work.
            if (k == 46)
            {
                e.Handled = true;
                DoDelClick(sender, e);
            }
        }

        private void Comment_KeyDown(object sender, KeyEventArgs e)
        {
            string s = Form.Comment.Text.Trim();
            // Tab is swallowed while the message box is blank, keeping focus there.
            if (e.Key == Key.Tab && s == string.Empty)
            {
                e.Handled = true;
            }
        }


        public FrmSendsmsAction(FrmSendsmsForm form)
            : base(form)
        {
        }

        public FrmSendsmsAction()
        {
        }


        protected override FrmSendsmsForm CreateForm()
        {
            return GamlReader.LoadForm<FrmSendsmsForm>("Other/FrmSendsms.gaml");
        }
    }
}
