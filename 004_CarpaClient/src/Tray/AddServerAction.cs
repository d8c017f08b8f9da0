/*
 * Reads server and database details from the form and checks that the required fields are filled
 * and that the address begins with an IPv4 pattern. It then passes them, with CurDb, to the
 * service and reports the result in a message box.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Tray.Proxy;
using Carpa.Net;
using CommonAttribute;
using Galbenia.Windows.Common;
using System.Text.RegularExpressions;

namespace CarpaClient.Tray {
    [ExtendMap]
    public class AddServerAction: PageAction<AddServerForm, AddServerServiceProxy> {
		/// <summary>
		/// Passed unchanged as the first argument of Service.Add; nothing shown here sets it.
		/// </summary>
		private string curDb;
		public string CurDb {
			get { return curDb; }
			set { curDb = value; }
		}
        public override void Initialize() {
            base.Initialize();
        }

		/// <summary>
		/// 添加服务器
		/// </summary>
		public void AddClick(object sender, EventArgs e) {
			string serverName = Form.serverName.Text.Trim();
			string ip = Form.ip.Text.Trim();
			string pcName = Form.pcName.Text;
			string dbName = Form.dbName.Text;
			string dbLogin = Form.dbLogin.Text;
			string dbPwd = Form.dbPwd.Text;
			// Only four fields are required, so pcName and dbPwd may be empty; only serverName and
			// ip are trimmed.
			if (string.IsNullOrEmpty(serverName) ||
				string.IsNullOrEmpty(ip) ||
				string.IsNullOrEmpty(dbName) ||
				string.IsNullOrEmpty(dbLogin)) {
				MessageBox.Show("服务器，ip，数据库，登录名不能为空，请检查重试！");

			}
			else {
				Regex reg = new Regex(@"^((?:(1\d{2})|2[0-4]\d|25[0-5]|[1-9]?\d)\.){3}(?:(1\d{2})|2[0-4]\d|25[0-5]|[1-9]?\d)(\\.*)?");

				if (!reg.IsMatch(ip)) {
					MessageBox.Show("ip可能有误，请检查重试！");

				}
				else
					Service.Add(CurDb, serverName, ip, pcName, dbName, dbLogin, dbPwd, (v) => {
						if (v) MessageBox.Show("添加成功！");
						else MessageBox.Show("添加失败！");
					});
			}
		}
		public AddServerAction(AddServerForm form)
			: base(form) {
		}
		public AddServerAction() {
		}

		protected override AddServerForm CreateForm() {
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<AddServerForm>("Tray/AddServer.gaml");

		}

    }
}
