/*
 * Edits an account table's code, name, comment and the digit length of each of nine levels.
 * InitForm fills the text boxes and a nine-row level grid from the server context's "formdata", or
 * from defaults when it is absent. Initialize also binds Ctrl+S to the OK button and disables OK
 * when the context carries "tablereadonly". doSave checks the fields, flattens the grid rows back
 * into len1 to len9 and calls SaveAcTable, whose boolean result emy reports.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account
{
	public partial class AccountTableEdtAction : PageAction<AccountTableEdtForm, AccountTableEdtServiceProxy>
	{
		/// <summary>
		/// Index i holds the numeral used in the row text for level i; InitForm uses indexes 1 to
		/// 9, and doSave reads that numeral back to choose the lenN key.
		/// </summary>
		private static readonly string[] NumberInChinese = new string[11]
		{
			"零",
			"一",
			"二",
			"三",
			"四",
			"五",
			"六",
			"七",
			"八",
			"九",
			"十"
		};
        
		public override void Initialize()
		{
			base.Initialize();
			CarpaBrowser.RegisterHotKeyMethod(base.Form, Shortcut.CtrlS, new Galbenia.Windows.Common.Internal.HotKeyMethod(this.doCtrlS));
			InitForm();
			// Without this variable the OK button keeps its default enabled state.
			if (this.ServerContext.VariableExists("tablereadonly"))
			{
				base.Form.btn_OK.IsEnabled = !(bool)this.ServerContext["tablereadonly"];
			}
		}

		private void InitForm()
		{
            // A missing or non-hash formdata falls back to an empty hash, so every field takes its
            // default: empty text, the current user name, today's date and acid 0.
            IHashObject source = this.ServerContext.VariableExists("formdata") ? (this.ServerContext["formdata"] as IHashObject) : null;
			IHashObjectList hashObjectList = new HashObjectList();
			if (source == null)
			{
				source = new HashObject();
			}
			base.Form.txt_Code.Text = source.GetValue<string>("usercode", string.Empty);
			base.Form.txt_Name.Text = source.GetValue<string>("fullname", string.Empty);
			base.Form.txt_Description.Text = source.GetValue<string>("comment", string.Empty);
			base.Form.txt_Etype.Text = source.GetValue<string>("efullname", UserInfo.UserName);
			base.Form.txt_Stype.Text = "总部";
			base.Form.txt_Date.Text = source.GetValue<DateTime>("createdatetime", DateTime.Now).ToShortDateString();
			base.Form.AcId.Value = source.GetValue<int>("acid", 0);
			// One row per level 1 to 9, carrying the stored lenN value when the source has that
			// key and null otherwise.
			for (int i = 1; i < 10; i++)
			{
                IHashObject hashObject = new HashObject();
				string keyName = "len" + i;
                hashObject["text"] = "第" + NumberInChinese[i] + "级";
                hashObject["level"] = i;
                hashObject["len"] = null;
				object value;
				if (source.TryGetValue(keyName, out value))
				{
                    hashObject["len"] = value;
				}
				hashObjectList.Add(hashObject);
			}
			// For a new table (page param acid 0), stored lengths are replaced by the default
			// pattern: level 1 gets 4, levels 2 to 9 get 2. The loop reaches j = 10, but no row
			// has level 10, so array[10] is never used.
			if (base.PageParams.GetValue<int>("acid") == 0)
			{
                int[] array = new int[11] { 0, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
				for (int j = 1; j <= 10; j++)
				{
					foreach (IHashObject item in hashObjectList)
					{
                        if (item.GetValue<int>("level", 0) == j)
						{
							item["len"] = array[j];
						}
					}
				}
			}
			base.Form.Grid.DataSource = hashObjectList;
		}
        
		/// <summary>
		/// Ctrl+S does what the OK button does, so a read-only table cannot be saved by the shortcut either.
		/// </summary>
		private void doCtrlS()
		{
			if (base.Form.btn_OK.IsEnabled)
			{
				base.Form.Dispatcher.BeginInvoke(() => base.Form.btn_OK.DoClick());
			}
		}

		public void doSave(object sender, EventArgs e)
		{
			IList list = base.Form.Grid.SaveData();
			HashObject hashObject = new HashObject();
            hashObject["acid"] = base.Form.AcId.Value;
            hashObject["etypeid"] = null;
            hashObject["stypeid"] = null;
			// Only a new table (acid 0) records the current user and stype; an edited table sends
			// both as null.
			if (hashObject.GetValue<int>("acid", 0) == 0)
			{
				hashObject["etypeid"] = UserInfo.UserID;
				hashObject["stypeid"] = UserInfo.StypeID;
			}
			UIUtils.CheckError(string.IsNullOrWhiteSpace(base.Form.txt_Code.Text), "编码不能为空");
			UIUtils.CheckError(string.IsNullOrWhiteSpace(base.Form.txt_Name.Text), "名称不能为空");
            hashObject["usercode"] = base.Form.txt_Code.Text;
            hashObject["fullname"] = base.Form.txt_Name.Text;
            hashObject["comment"] = base.Form.txt_Description.Text;
            foreach (IHashObject item in list)
            {
                // Rejects a first-level row whose length is not 4 and any later row shorter than
                // 2; for example, a third-level row with len 1 fails and one with len 3 passes.
                UIUtils.CheckError(!(!(item.GetValue<string>("text") == "第一级") || item.GetValue<int>("len") == 4) || item.GetValue<string>("text") != "第一级" && item.GetValue<int>("len") < 2, "第一级长度只能为4位，从第二级开始后续级次长度最小为2位， 请重新设置！");
                // The second character of the row text is the level numeral; for example, 第三级
                // gives 三, which stores the row's len under len3.
                switch (item.GetValue<string>("text").Substring(1, 1))
				{
				case "一":
					hashObject["len1"] = item["len"];
					break;
				case "二":
					hashObject["len2"] = item["len"];
					break;
				case "三":
					hashObject["len3"] = item["len"];
					break;
				case "四":
					hashObject["len4"] = item["len"];
					break;
				case "五":
					hashObject["len5"] = item["len"];
					break;
				case "六":
					hashObject["len6"] = item["len"];
					break;
				case "七":
					hashObject["len7"] = item["len"];
					break;
				case "八":
					hashObject["len8"] = item["len"];
					break;
				case "九":
					hashObject["len9"] = item["len"];
					break;
				}
			}
			// The grid holds nine levels, so len10 is always sent as null.
			hashObject["len10"] = null;
            base.Service.SaveAcTable(hashObject, new WebServiceSucceedEventHandler<bool>(emy));
		}

		/// <summary>
		/// Cancels editing on the first-level row, so its length stays at the loaded or default
		/// value.
		/// </summary>
		public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
		{
			HashObject hashObject = e.RowData as HashObject;
			if (hashObject.GetValue<string>("text") == "第一级")
				e.Cancel = true;
		}

		public AccountTableEdtAction(AccountTableEdtForm form)
			: base(form)
		{
		}

		public AccountTableEdtAction()
		{
		}

		protected override AccountTableEdtForm CreateForm()
		{
			return GamlReader.LoadForm<AccountTableEdtForm>("Account/AccountTableEdt.gaml");
		}

		/// <summary>
		/// SaveAcTable callback: on true, the form closes through DoOk after the message box is
		/// dismissed; on false, it stays open.
		/// </summary>
		private void emy(bool retcode)
		{
			if (retcode)
			{
				MessageBox.Show("操作成功.", new MessageBoxShowClosedHandler(base.Form.DoOk));
			}
			else
			{
				MessageBox.Show("操作失败.");
			}
		}
	}
}
