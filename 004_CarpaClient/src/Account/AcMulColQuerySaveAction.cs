/*
 * Lists multi-column account schemes and lets the user add, view, modify and delete them. Checkbox
 * changes reach SetMulcols through doMulCols and keep two shared fields in step: assists holds the
 * ticked assistid values as a comma-separated string, and isContainOther maps each ticked id to
 * whether another user created its row. doDelete reads both fields to check ownership and to pass
 * the id list to the service. Add and modify open the edit page as a modal, and PopupClosed resets
 * both fields and reloads the current grid page when that dialog closes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using CarpaServer;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Account;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
namespace CarpaClient.Account
{
	/// <summary>
	/// 多栏账方案列表页面动作，用于管理多栏账方案
	/// </summary>
	[XiWaPlugin]
	public class AcMulColQuerySaveAction : ReportBasePager<AcMulColQuerySaveForm,AcMulColQuerySaveServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			
		}
		public void doAdd(object sender, EventArgs e)
		{
			IHashObject obj = new HashObject ();
			// The edit page gets flag 1 with assistid 0 here, while Modify sends flag 0 together
			// with an existing row's data.
			obj["flag"] = 1;
			obj["assistid"] = 0;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(AcMulColQueryEdtAction),new object[]{});
			action.PageParams =obj;
			action.ExecuteModal();
			Form popup = action.Form;
			PopupClosed(Form.grid, popup);			
		}
		
		/// <summary>
		/// Comma-separated assistid values of the ticked rows, in tick order; empty means nothing
		/// is ticked.
		/// </summary>
		private string assists = string.Empty;
		/// <summary>
		/// Keyed by assistid string; the value is true when the row's creator or creator stype
		/// differs from the current user's.
		/// </summary>
		private IHashObject isContainOther = new HashObject ();
		public void RowDoubleClick(object sender, EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
			// Double-click goes straight to Modify, so it skips the selection count and owner
			// checks that doModify applies.
			data["view"]="view";
			Modify(data);
			
		}
		/// <summary>
		/// 修改勾选的多栏账方案
		/// </summary>
		public void doModify(object sender, EventArgs e)
		{
			int count = 0;
			IHashObject data = new HashObject ();
			// Every row is scanned, and data ends up as the last ticked row; with rows 2 and 5
			// ticked, count becomes 2 and the second message is shown.
			for (int i = 0; i < Form.grid.RecordCount; i ++)
			{
				IHashObject rowdata = Form.grid.GetRowData(i);
				if (rowdata == null) continue;
				if (rowdata.GetValue<bool>("selected"))
				{
					data = rowdata;
					count = count + 1;
				
				}
			}
			
			if (count == 0)
			{
				Galbenia.Windows.Common.MessageBox.Show("请选择要修改的多栏账方案！");
				
			}
			//只能修改选中一条记录
			else if (count > 1)
			{
				Galbenia.Windows.Common.MessageBox.Show("一次只能修改一种多栏账方案!");
				
			}
			else if (!data.GetValue<string>("creator").Equals(UserInfo.UserID) || !data.GetValue<string>("creatorstypeid").Equals(UserInfo.StypeID) )
			{
				Galbenia.Windows.Common.MessageBox.Show("只能修改自己的方案!");
				return;
			}	
			else
				Modify(data);
		}
		
		private void Modify(IHashObject o)
		{
			if (o == null) return;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(AcMulColQueryEdtAction),new object[]{});
			o["flag"] = 0;
			action.PageParams =o;
			action.ExecuteModal();
			Form popup = action.Form;
			PopupClosed(Form.grid, popup);
			// Remove takes the whole assists string as the key, so with assists "12" key "12" is
			// dropped; with "12,15" no key equals the string.
			if (!string.IsNullOrEmpty(assists))
			{
				//move modify assistid from hashlist
				isContainOther.Remove(assists);
				assists = string.Empty;
			}
		}
		
		private void PopupClosed(DataGrid grid, Form popup)
		{
				// When the dialog closes, the selection state is cleared and the same page index
				// is reloaded, which also drops the grid's ticks.
				popup.Closed += (s, evt) =>
				{
					assists = string.Empty;
					isContainOther = new HashObject ();
					int pageIndex = grid.Pager.PageIndex;
					grid.Pager.RefreshPage(pageIndex);
				};
		}
		
		/// <summary>
		/// 删除多栏账方案
		/// </summary>
		public void doDelete(object sender, EventArgs e)
		{	
			// The ownership check is skipped only when the user ID equals this literal; otherwise
			// a single true value blocks the whole delete.
			if (UserInfo.UserID != "00001")
			{
				if (isContainOther.Values.Contains (true))
				{
					Galbenia.Windows.Common.MessageBox.Show("只能删除自己的方案!");
					return;
				}
			}
			if(!string.IsNullOrEmpty(assists))
			{
				Galbenia.Windows.Common.MessageBox.Confirm("确认删除？", result =>
					{
						bool bl = false;
						if (result)
						{
							// All ticked ids go to the service in one call, and both fields are
							// cleared before the rows are removed from the grid.
							bl = Service.DeleteData(assists);
							if (bl)
							{
								//clear hashlist
								assists = string.Empty;
								isContainOther = new HashObject ();
								Galbenia.Windows.Common.MessageBox.Show("删除成功！", ()=>{
									Form.grid.DeleteSelectedItems();
								});
							}
							else
							{
								Galbenia.Windows.Common.MessageBox.Show("删除失败！");
							}	
						}						
					});
			}
			else
			{
				Galbenia.Windows.Common.MessageBox.Show("未勾选任何多栏账!");
			}
		}
		public override bool ExportLimit()
		{
			return Limit.LIMIT_MULTICOLUMN_DESIGN_EXPORT;			
		}
		public override bool PrintLimit()
		{
			return Limit.LIMIT_MULTICOLUMN_DESIGN_PRINT;		
		}
		public void doMulCols(object sender, ColumnChangeEventArgs e)
		{
			// The row data reflects the checkbox state after the change, so selected tells whether
			// the row was ticked or unticked.
			IHashObject rowData = (IHashObject)((DataGridRowEventArgsBase)e).RowData;
			SetMulcols(rowData.GetValue<bool>("selected"), rowData);
		}
		/// <summary>
		/// 设置多栏账的assistid和是否由其他人创建的hashlist
		/// </summary>
		private void SetMulcols(bool rowSelected, IHashObject rowData)
		{
			if (rowSelected)
			{
				// The ListContains guard keeps ids out of assists twice, and it also stops Add
				// from being called on a key that already exists.
				if (rowData["assistid"] != null && !AppUtilsClient.ListContains(assists, rowData["assistid"].ToString()))
				{
					// Starting from "", ticking 7 and then 9 gives "7" and then "7,9".
					assists = string.IsNullOrEmpty(assists) ? rowData["assistid"].ToString() : assists+","+rowData["assistid"].ToString();
					if (!rowData.GetValue<string>("creator").Equals(UserInfo.UserID) || !rowData.GetValue<string>("creatorstypeid").Equals(UserInfo.StypeID) )
						isContainOther.Add(rowData["assistid"].ToString(), true);
					else
						isContainOther.Add(rowData["assistid"].ToString(), false);
				}
			}
			else
			{
				// Unticking rebuilds the list without that id, so "7,9,11" with 9 unticked becomes
				// "7,11".
				string temp = string.Empty;
				string[] o = assists.Split(',');
				for (int i = 0; i < o.Length; i ++)
				{
					if ( rowData["assistid"] != null && o[i].ToString() != rowData["assistid"].ToString())
						temp = string.IsNullOrEmpty(temp) ? o[i].ToString() : temp+","+o[i].ToString();
				}
				assists = temp;
				if (isContainOther.ContainsKey(rowData["assistid"].ToString()))
					isContainOther.Remove (rowData["assistid"].ToString());
			}
		}
		
		#region BasePager Members

		public AcMulColQuerySaveAction(AcMulColQuerySaveForm form)
			: base(form)
		{
		}
		
		public AcMulColQuerySaveAction()
		{
		}

		protected override AcMulColQuerySaveForm CreateForm()
		{
			return GamlReader.LoadForm<AcMulColQuerySaveForm>("Account/AcMulColQuerySave.gaml");
		}

		#endregion
	}
}
