/*
 * Runs a database backup dialog. Initialize fills the database drop-down and proposes a target
 * path; if the service reports a separate web host, it then locks the folder to a fixed path.
 * DoStartBachup validates the inputs, then either backs up at once (separate host) or checks on
 * the server that the directory exists and asks before overwriting an existing file. BackUpData
 * shows a waiting indicator and calls backupData asynchronously; on success it sets success and
 * closes the form. doChange rebuilds the path as directory plus database_yyyyMMdd.bak.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaServer.Tray.Proxy;
using CommonAttribute;
namespace CarpaClient.Tray
{
	[ExtendMap]
	public class BackUpDataAction : PageAction<BackUpDataForm, BackUpDataServiceProxy>
	{
		/// <summary>
		/// Set to true only in BackUpData's success callback, just before the form closes. Nothing
		/// in this class resets it.
		/// </summary>
		public bool success = false;
		public BackUpDataAction(BackUpDataForm form) : base(form)
		{
		}
		public BackUpDataAction()
		{
		}
		protected override BackUpDataForm CreateForm()
		{
			return GamlReader.LoadForm<BackUpDataForm>("Tray/BackUpData.gaml");
		}
		public override void Initialize()
		{
			base.Initialize();
			// getBase sets edFolder from the selected database, and IsWebHostSep may then
			// overwrite it with the fixed path. Reversing these two calls would lose the fixed
			// path.
			this.getBase();
			this.IsWebHostSep();
			string text = "";
			base.Form.edFolder.FilterChars = text;
		}
		private void getBase()
		{
			System.Collections.IList dataSource;
			// In datatransfer mode the list holds a single entry: a clone of PageParams with name
			// taken from the server context's databasename and dbid set to 1. This matches the
			// text and value fields assigned below.
			if (((System.Collections.Generic.IDictionary<string,object>)base.PageParams).ContainsKey("type") && base.PageParams["type"].ToString() == "datatransfer")
			{
				base.Form.drpDatabase.IsReadOnly = true;
				HashObjectList hashObjectList = new HashObjectList();
				IHashObject IHashObject2 = base.PageParams.Clone();
				((System.Collections.Generic.IDictionary<string,object>)IHashObject2)["name"] = ((GamlContext)base.ServerContext)["databasename"];
				((System.Collections.Generic.IDictionary<string,object>)IHashObject2)["dbid"] = 1;
				hashObjectList.Add(IHashObject2);
				dataSource = hashObjectList;
			}
			else
			{
				dataSource = base.Service.DataBases();
			}
			base.Form.drpDatabase.DataSource = dataSource;
			base.Form.drpDatabase.DataTextField = "name";
			base.Form.drpDatabase.DataValueField = "dbid";
			// The first entry is selected only when the list is non-empty. Otherwise the drop-down
			// text stays as it is, and the default path below is built from that text.
			if (dataSource.Count > 0)
			{
				base.Form.drpDatabase.SelectedIndex = 0;
			}
			// The initial path comes from StringHelper.GetPath, using the c:\ root and the
			// selected database name.
			IHashObject IHashObject3 = new HashObject();
			((System.Collections.Generic.IDictionary<string,object>)IHashObject3)["sPath"] = "c:\\";
			((System.Collections.Generic.IDictionary<string,object>)IHashObject3)["databaseName"] = ((EditBase)base.Form.drpDatabase).Text;
			((EditBase)base.Form.edFolder).Text = StringHelper.GetPath(IHashObject3);
		}
		private void IsWebHostSep()
		{
			if (base.Service.IsWebHostSepre())
			{
				base.Form.WebIsSpeLb.IsVisible = true;
				base.Form.WebIsSpeLb.WordWrap = true;
				// The browse button is disabled and the folder text is replaced with a fixed path.
				base.Form.btnedFolder.IsEnabled = false;
				((EditBase)base.Form.edFolder).Text = "D:\\ERPA8";
				return;
			}
			base.Form.WebIsSpeLb.IsVisible = false;
			base.Form.btnedFolder.IsEnabled = true;
		}
		public void DoBrowseForServerFolder(object sender, EventArgs e)
		{
			// Browsing starts in the directory part of the current folder text. An empty result
			// leaves the text unchanged.
			AdminUtils.BrowseForServerFolder("请选择备份目录", TrayAppUtilsClient.Getdirectory(((EditBase)base.Form.edFolder).Text), delegate(string result)
			{
				if (string.IsNullOrEmpty(result))
				{
					return;
				}
				IHashObject IHashObject = new HashObject();
				((System.Collections.Generic.IDictionary<string,object>)IHashObject)["sPath"] = result;
				((System.Collections.Generic.IDictionary<string,object>)IHashObject)["databaseName"] = ((EditBase)base.Form.drpDatabase).Text;
				((EditBase)base.Form.edFolder).Text = StringHelper.GetPath(IHashObject);
			});
		}
		public void DoStartBachup(object sender, EventArgs e)
		{
			UIUtils.CheckError(((EditBase)base.Form.drpDatabase).Text.Trim() == "", "备份的数据库名不能为空！");
			UIUtils.CheckError(((EditBase)base.Form.edFolder).Text.Trim() == "", "备份目录不能为空！");
			string str = "无法进行备份，可能存在下列情况之一：\n\n1、备份路径错误；\n2、未输入备份文件； \n3、备份文件不是BAK文件； \n\n请仔细检查备份路径和文件名称。";
			// DCheckInput requires a directory free of the listed symbols and a file name of the
			// form name.bak with exactly one dot. For example, D:\bak\db.bak passes, while
			// D:\bak\db and D:\bak\db.x.bak fail.
			UIUtils.CheckError(!TrayAppUtilsClient.DCheckInput(((EditBase)base.Form.edFolder).Text.Trim(), TrayAppUtilsClient.Getdirectory(((EditBase)base.Form.edFolder).Text.Trim())), str);
			// The confirm callback captures pdata, so the values read here are the ones used after
			// the user confirms.
			IHashObject pdata = new HashObject();
			((System.Collections.Generic.IDictionary<string,object>)pdata)["databaseName"] = ((EditBase)base.Form.drpDatabase).Text;
			((System.Collections.Generic.IDictionary<string,object>)pdata)["backUpName"] = ((EditBase)base.Form.drpDatabase).Text + "_" + DateTime.Today.ToString("yyyyMMdd");
			((System.Collections.Generic.IDictionary<string,object>)pdata)["sPath"] = ((EditBase)base.Form.edFolder).Text;
			// On a separate web host, the directory and file-existence checks are skipped.
			if (base.Service.IsWebHostSepre())
			{
				this.BackUpData(pdata);
				return;
			}
			UIUtils.CheckError(!base.Service.DirectoryExists(TrayAppUtilsClient.Getdirectory(((EditBase)base.Form.edFolder).Text.Trim())), str);
			// If the file already exists, declining the confirmation cancels the backup. The
			// return stops the backup from also running at the end of the method.
			if (base.Service.PathExists(((EditBase)base.Form.edFolder).Text.Trim()))
			{
				string confirmText = "文件已经存在是否覆盖?";
				MessageBox.Confirm(confirmText, delegate(bool bflag)
				{
					if (bflag)
					{
						this.BackUpData(pdata);
					}
				});
				return;
			}
			this.BackUpData(pdata);
		}
		private void BackUpData(IHashObject DataItem)
		{
			((WebServiceProxy)base.Service).ShowWaiting(base.Form, "请稍候数据库正在备份...");
			// Only a true result is handled here; a false result shows nothing and leaves the form
			// open.
			base.Service.backupData(DataItem, delegate(bool result)
			{
				if (result)
				{
					MessageBox.Show("数据库备份成功！", delegate
					{
						this.success = true;
						base.Form.Close();
					});
				}
			});
		}
		public void doChange(object sender, EventArgs e)
		{
			// An empty field falls back to the fixed folder. If IsFileName accepts the text, only
			// its directory part is kept; otherwise the whole text is treated as a directory. A
			// backslash is appended only when one is missing. For example, D:\bak with database db
			// becomes D:\bak\db_yyyyMMdd.bak.
			string text = string.IsNullOrEmpty(((EditBase)base.Form.edFolder).Text.Trim()) ? "D:\\ERPA8" : ((EditBase)base.Form.edFolder).Text.Trim();
			if (!base.Service.IsFileName(text))
			{
				text = ((text.LastIndexOf("\\") != text.Length - 1) ? (text + "\\") : text);
			}
			else
			{
				string text2 = TrayAppUtilsClient.Getdirectory(((EditBase)base.Form.edFolder).Text.Trim());
				text = ((text2.LastIndexOf("\\") != text2.Length - 1) ? (text2 + "\\") : text2);
			}
			text += string.Format("{0}_{1}.bak", ((EditBase)base.Form.drpDatabase).Text, DateTime.Today.ToString("yyyyMMdd"));
			((EditBase)base.Form.edFolder).Text = text;
		}
	}
}
