/*
 * Edits one atype basic-info record, either updating an existing row or adding a child under a
 * parent. Initialize binds Ctrl+S, snapshots the form data into oldData once the form loads, and
 * sets the title, caption and hidden flag from the parent or type id. doOk validates the code and
 * name, asks the service whether either already exists, and passes clean data to AddData. AddData
 * saves when a typeid is present and otherwise adds under parid. After a save the list in
 * TargetForm is refreshed; after an add the form is reset from the snapshot with the next
 * auto-numbered code.
 */
using System;
using System.Windows.Automation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common.Internal;


namespace CarpaClient.Base
{
	/// <summary>
	/// AtypeEditAction 基本信息修改
	/// </summary>
	public class AtypeEditAction : PageAction<AtypeEditForm, AtypeEditServiceProxy>
	{
		/// <summary>
		/// Snapshot of the form data taken on Loaded. DoCtrlS compares against its fullname, and
		/// AddData clones it to blank the form after an add.
		/// </summary>
		IHashObject oldData;
	    /// <summary>
	    /// True while a Ctrl+S save is pending. doOk ignores clicks while it is set, and
	    /// _fullNameExit clears it and clicks OK.
	    /// </summary>
	    bool isShortcut = false;
		/// <summary>
		/// Set once a create has succeeded; the list that opened this page reloads its grid on close.
		/// </summary>
		public bool newAddSucceed;
		private BaseTypePageStatus status = BaseTypePageStatus.View;
		/// <summary>
		/// The page status the list opened this page in; the target grid is refreshed by it.
		/// </summary>
		public BaseTypePageStatus Status
		{
			get { return status; }
			set { status = value; }
		}
		/// <summary>
		/// The list form whose grid is refreshed after a save.
		/// </summary>
		public Form TargetForm { get; set; }
		/// <summary>
		/// 构造函数
		/// </summary>
		public AtypeEditAction(AtypeEditForm form)
			:base(form)
		{			
		}

		public AtypeEditAction()
		{
		}

		protected override AtypeEditForm CreateForm()
		{
			return GamlReader.LoadForm<AtypeEditForm>("Base/AtypeEdit.gaml");
		}
		/// <summary>
		/// 初始显示界面内容
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, new HotKeyMethod(DoCtrlS));
			this.Form.Loaded += (sender, e) =>
			{
				oldData = this.Form.DataSource.Clone();
			};
			doTitle();
		}
		private void DoCtrlS()
		{
			if (this.Form.btnOk.IsEnabled)
			{
				isShortcut = true;
				this.Form.edFullName.FocusNext(); //会触发edFullName_LostFocus，在这里面请处理掉强制关闭窗口的动作。
				if (oldData["fullname"].ToString() == this.Form.edFullName.Text)
				{ //如果当前界面的名称与进入时界面的名称一样，则未修改，直接关闭窗口
					isShortcut = false;
					this.Form.Dispatcher.BeginInvoke(() => this.Form.btnOk.DoClick());
				}
			}
		}
		/// <summary>
		/// 处理标题显示
		/// </summary>
		private void doTitle()
		{
			// A missing parid, or the value 00000, falls back to typeid; if that is also 00000 the
			// switch takes its 00000 branch.
			string parid = PageParams.GetValue<string>("parid", "00000");
			parid = parid == "00000" ? PageParams.GetValue<string>("typeid", "00000") : parid;
			string name = "";
			string flag = "4";//新注册会计科目处理
			// Only the first ten characters of the id choose the branch, so any id starting with a
			// listed prefix gets that caption and flag. Unlisted prefixes and the root both get an
			// empty name and flag 4.
			switch (parid == "00000" ? "00000" : AppUtils.Left(parid, 10))
			{
				case "00000":
					name = "";
					flag = "4";
					break;
				case "0000300003":
					name = "其他收入";
					flag = "2";
					break;
				case "0000400003":
					name = "费用类型";
					flag = "3";
					break;
				case "0000100004":
					name = "银行账户";
					flag = "1";
					break;
				case "0000100002":
					name = "固定资产";
					flag = "0";
					break;
				default:
					name = "";
					flag = "4";
					break;
			}
			// An empty name shows the fixed default caption in both the title and the info label.
			this.Form.Title = "基本信息  ●  " + (name == string.Empty ? "会计科目" : name);
			this.Form.infoName.Caption = (name == string.Empty ? "会计科目" : name);
			this.Form.flag.Value = flag;
		}
		/// <summary>
		/// 点击确定按钮
		/// </summary>
		public void doOk(object sender, EventArgs e)
		{
			// While a shortcut save is pending this click is skipped; _fullNameExit clears the
			// flag and clicks OK again.
			if (!isShortcut)
			{
				UIUtils.CheckError(
						this.Form.edUserCode.Text == "", "编号不能为空");
				UIUtils.CheckError(
						this.Form.edFullName.Text == "", "名称不能为空");

				IHashObject data = this.Form.SaveData();
				// The flag chosen by doTitle travels with the saved data.
				data["flag"] = this.Form.flag.Value;
				Service.AutoDisableOwningForm = true;//防止“短时间内有很多动画”的异常
				// Each exists-check returns an empty string when there is no clash, and otherwise
				// text that is put into the message. The name is only checked after the code
				// passes.
				string succes = Service.ExistsUserCode(data);
				if (succes == "")
				{
					string succes1 = Service.ExistsFullName(data);
					if (succes1 != "")
					{
						string s = "与(" + succes1 + ")的名称相同，请另取一个名称！\n\n要放弃编辑，按【Esc】键可关闭窗口退出";
						MessageBox.Show(s, new MessageBoxShowClosedHandler(() => this.Form.edFullName.Focus()));
					}
					else
						AddData(data);
				}
				else
				{
					string s = "与(" + succes + ")的编号相同，请重新进行编号！\n\n要放弃编辑，按【Esc】键可关闭窗口退出";
					MessageBox.Show(s, new MessageBoxShowClosedHandler(() => this.Form.edUserCode.Focus()));
				}
			}
		}
		public void AddData(IHashObject data)
		{
			// A non-empty typeid updates an existing record; otherwise a non-empty parid adds a
			// new child. With both empty nothing is sent.
			if (data.GetValue<string>("typeid") != "")
			{
				this.Service.Save(data, success1 =>
				{
					if (TargetForm != null)
					{
						// The list grid is refreshed and this record's cached base info is
						// invalidated only when the page was opened from a list.
						Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
						XWClientBaseInfoCache.InvalidateBaseInfoCache("atype", data["typeid"]);
					}
					OnSaveSucceeded(success1);
				});
			}
			else if (data.GetValue<string>("parid") != "")
			{
				this.Service.Add(data, delegate(bool succes2)
				{
					if (TargetForm != null)
						PageParams = Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
					newAddSucceed = true;
					MessageBox.Show("基本信息添加成功!", () =>
					{
						IHashObject newVO = oldData.Clone(); //清空这里面的内容
						newVO["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));//重新根据模板自动产生新编码
						this.Form.DataSource = newVO;
						this.Form.edUserCode.Focus();
					});
				});
			}
		}
		
		/// <summary>
		/// billselectInit根据sql中过滤添加树型最上层
		/// </summary>
		/// <param name="sender">触发者对象</param>
		/// <param name="e">e</param>
		public void doBillDataSelectorInit(object sender, EventArgs e)
		{
			new SearchOneTreeSingleBillDataSelectorInitHclearTraveler("3", "", "", "0").doBillDataSelectorInit(sender, e);
		}
		/// <summary>
		/// billselectInit后加载table的数据
		/// </summary>
		/// <param name="sender">触发者对象</param>
		/// <param name="e">e</param>
		public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e) 
		{
			new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
		}

		public void _fullNameExit(object sender, EventArgs e)
		{
			IHashObject vo = this.Form.SaveData();
			if (isShortcut)
			{//强制关闭窗口
				isShortcut = false;
				this.Form.btnOk.DoClick();
			}
		}
		/// <summary>
		/// 编辑界面加载完成时触发，设置是否允许编辑
		/// </summary>
		/// <param name="sender">触发者对象</param>
		/// <param name="e">e</param>
		public void doLoaded(object sender, EventArgs e)
		{
			// The fields stay editable when SaveData(true) returns null or there is no view
			// parameter. Otherwise a view request, or a record whose deleted value is true, makes
			// the code, name and comment read-only.
			IHashObject edit = this.Form.SaveData(true);
			if (edit == null)
				return;
			if (!PageParams.ContainsKey("view")) //如果没有参数，则表示不是浏览
				return;
			if ((bool)PageParams["view"] || edit["deleted"].ToString().ToLower() == "true")
			{
				this.Form.edComment.IsReadOnly = true;
				this.Form.edFullName.IsReadOnly = true;
				this.Form.edUserCode.IsReadOnly = true;
			}
		}

		private void OnSaveSucceeded(bool success1)
		{
			ShowAlertMessage sam = new ShowAlertMessage(0, "0", "基本信息修改成功");
			sam.doShowMessageDelegateOkCancel(0, this.Form, true, false);
		}
	} 
}
