/*
 * Drives an account-set setup step in which sets are moved between an available grid and a
 * selected grid. Initialize filters the characters typed into the server address and fills it,
 * along with a hidden field, with the service's current database instance. btnConnection loads the
 * available sets either directly from the local address or after a modal credential page, and each
 * move into the selection stamps the row with the hidden address. btnOk requires two or three
 * selected sets with exactly one main set before calling Service.Add. btnPre stores both grids in
 * the session and closes the form.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Service.Proxy;
using Carpa.Collections;

using System.Windows.Controls;


namespace CarpaClient.Service
{
	public class ConfigGuidanceAction : PageAction<ConfigGuidanceForm, ConfigGuidanceServiceProxy>
	{
		public ConfigGuidanceAction(ConfigGuidanceForm form)
			: base(form)
		{
		}
		public ConfigGuidanceAction()
			: base()
		{
		}
		public override void Initialize()
		{
			base.Initialize();

			string invalidChars = "'\"~#$%^&<>?|`×[]§";
			this.Form.ServerIP.FilterChars = invalidChars;
			// The hidden field holds the address the grid was loaded from, so rows moved later are
			// stamped with it even if the ServerIP text is edited in the meantime.
			this.Form.hideCurrentServerIP.Value=this.Form.ServerIP.Text = this.Service.CurrentDBInstance();
		
		}

		protected override ConfigGuidanceForm CreateForm()
		{
			return GamlReader.LoadForm<ConfigGuidanceForm>("Service/ConfigGuidance.gaml");
		}
		internal void btnOk(object sender, EventArgs e)
		{
			UIUtils.CheckError(this.Form.selectedGrid.RecordCount < 2 || this.Form.selectedGrid.RecordCount > 3, "已选帐套数量只能是2个或3个");
			IList data1 = this.Form.selectedGrid.SaveData();
			// Counting stops at the second main set. For example, rows flagged true, false, true
			// bring i to 2 and break, and any result other than 1 fails the check below.
			int i = 0;
			foreach (IHashObject obj11 in data1)
			{
				if (obj11.GetValue<bool>("ismainzt", false))
				{
					i++;
					if (i > 1)
						break;
				}
			}
			UIUtils.CheckError(i != 1, "一个方案主帐套只能且必须是一个");

			// The grid is read again for the call, and the form is closed through DoOk only inside
			// the service callback.
			this.Service.Add(this.Form.selectedGrid.SaveData(), this.PageParams, delegate
			{
				this.Form.DoOk();
			});
		}

		internal void btnPre(object sender, EventArgs e)
		{
			IHashObject mydb = this.Form.SaveData();
			// Both grid lists are added under ztlist and selectlist, so the session keeps the
			// available sets as well as the chosen ones.
			mydb["ztlist"] = this.Form.grid.SaveData();
			mydb["selectlist"] = this.Form.selectedGrid.SaveData();
			this.Service.SaveDataInSession(mydb, delegate
			{
			});
			this.Form.Close();
		}
		///从帐套选择器中移除一条帐套信息
		internal void btnAdd(object sender, EventArgs e)
		{
			// The row's serverip is overwritten with the hidden address; both DataSources are
			// reassigned after the lists change so the grids show the new contents.
			IHashObject item = this.Form.grid.SelectedRowData;
			if (item != null)
			{
				IList selectedData = this.Form.selectedGrid.DataSource;
				IList rowData = this.Form.grid.DataSource;
				item["serverip"] = this.Form.hideCurrentServerIP.Value.ToString();
				rowData.Remove(item);
				selectedData.Add(item);
				this.Form.selectedGrid.DataSource = selectedData;
				this.Form.grid.DataSource = rowData;
			}
		}
		internal void btnRemove(object sender, EventArgs e)
		{
			// This reverses a move into the selection, and the returned row keeps whatever
			// serverip it was given.
			IHashObject item = this.Form.selectedGrid.SelectedRowData;
			if (item != null)
			{
				IList selectedData = this.Form.selectedGrid.DataSource;
				IList rowData = this.Form.grid.DataSource;
				selectedData.Remove(item);
				rowData.Add(item);
				this.Form.selectedGrid.DataSource = selectedData;
				this.Form.grid.DataSource = rowData;
			}
		}
		//移除所有已添加的帐套
		public void btnRemoveAll(object sender, EventArgs e)
		{
			// Every selected row is copied back to the available list before the selected list is
			// cleared, so no row is dropped.
			IList selectedData = this.Form.selectedGrid.DataSource;
			IList rowData = this.Form.grid.DataSource;
			for (int i = 0; i < selectedData.Count; i++)
			{
				rowData.Add(selectedData[i]);
			}

			selectedData.Clear();

			this.Form.grid.DataSource = rowData;
			this.Form.selectedGrid.DataSource = selectedData;
		}

		//添加所有已移除的帐套
		public void btnAddAll(object sender, EventArgs e)
		{
			IList dataGrid = this.Form.grid.SaveData();
			IList selectedData = this.Form.selectedGrid.DataSource;
			for (int i = 0; i < dataGrid.Count; i++)
			{
				HashObject m = (HashObject)dataGrid[i];
				// Only rows without a serverip receive the hidden address, so a row that carries
				// one from an earlier move keeps its value.
				if (m.GetValue<string>("serverip") == null)
				{
					((IHashObject)dataGrid[i]).Add("serverip", this.Form.hideCurrentServerIP.Value.ToString());
				}
				selectedData.Add(dataGrid[i]);
			}

			dataGrid.Clear();

			this.Form.selectedGrid.DataSource = selectedData;

			this.Form.grid.DataSource = dataGrid;
		}

		internal void btnConnection(object sender, EventArgs e)
		{
			if (this.Form.ServerIP.Text.Trim() == "127.0.0.1")//如果是127.0.0.1也不用登录远程服务器
			{
				this.Form.grid.Refresh(this.Service.ConnAndBindZT(true));
				this.Form.hideCurrentServerIP.Value = "127.0.0.1";
			}
			else
			{
				PageAction action = new DBAuthInfoAction();
				var form = action.Form;
				HashObject para = new HashObject();
				para.Add("ServerIP", this.Form.ServerIP.Text.Trim());
				action.PageParams = para;
				action.ExecuteModal();//权限验证
				form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
				{
					// On the remote path the grid is loaded with false and the hidden address
					// takes the typed server text once the credential page raises Ok.
					this.Form.grid.Refresh(this.Service.ConnAndBindZT(false));
					this.Form.hideCurrentServerIP.Value = this.Form.ServerIP.Text; 
					int i = this.Form.selectedGrid.RowCount;
				};
			
			}
			// The selected grid is refreshed with null on both paths.
			this.Form.selectedGrid.Refresh(null);
		}

		internal void btnCancel(object sender, EventArgs e)
		{
			// Cancel calls DoOk, the same call a successful save makes.
			this.Form.DoOk();
		}
	}
}
