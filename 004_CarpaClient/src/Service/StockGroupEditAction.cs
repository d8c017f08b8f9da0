/*
 * Edits a stock group: the grid holds the member warehouse rows, and the form's ptypeid field
 * mirrors their typeid values as a comma-terminated list such as "A,B,". Loading an existing
 * group, opening the selector and deleting a row all rebuild or edit that list from the grid. This
 * lets the selector callback send the full set of ids to the grid's pager. Saving checks that the
 * name is set, that the grid is not empty and that no typeid repeats. It then calls the service
 * and closes the form only when the service reports 0.
 */
using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using Carpa.Collections;

namespace CarpaClient.Service
{
    public class StockGroupEditAction : PageAction<StockGroupEditForm, StockGroupEditServiceProxy>
	{


        public override void Initialize()
        {
			//用于该页数据初始化和页面上的各控件设置初始与应用权限
            base.Initialize();
            // Runs after the form has loaded, so the grid already holds the saved rows. A group id
            // of 0 means a new group, and the list is then left untouched.
            Form.Loaded += (sender, e) => 
            {
                int groupid = Convert.ToInt16(Form.groupid.Value);
                if (groupid != 0)
                {
                    string ptypeid = "";
                    var list = Form.grid.DataSource;
                    for (int i = 0; i < list.Count; i++)
                    {
                        var typeid = ((IHashObject)list[i]).GetValue<string>("typeid", "");
                        if (typeid != "")
                        {
                            ptypeid += typeid + ",";
                        }
                    }
                    Form.ptypeid.Value = ptypeid;
                }
            };
        }
		internal void doAdd(object sender, EventArgs e)
		{
			// Rebuilds the list from the grid first, so the selector callback appends to the rows
			// currently shown rather than to a stale value.
			SetPtypidListValue();
			// The last argument depends on the isNeedPowerRange page parameter: when it is true a
			// fixed code is passed, otherwise the current user's id.
			SelectorUtils.NoControlCallSelector(doPtypeSelectorEnterPress, "K",
														"", "", true, false, "", "", false, PageParams.GetValue<bool>("isNeedPowerRange", false) ? "00000" : AppUtils.UserID);

		}
		internal void doPtypeSelectorEnterPress(object sender, EventArgs e, IHashObject result)
		{
			if (result == null) return;

			// The selector returns its chosen rows under "returndata". Each row's ktypeid is
			// appended with a trailing comma.
			var selectedRows = (IList)result["returndata"];

			string typeids = "";
			string typeidall = "," + Form.ptypeid.Value.ToString();
			for (int i = 0; i < selectedRows.Count; i++)
			{
				typeids += ((IHashObject)selectedRows[i]).GetValue<string>("ktypeid") + ","; ;

			}
			IHashObject pageParams = new HashObject();


			var allKTypeid = Form.ptypeid.Value.ToString();
			// Existing ids come first, so with "A," on the form and B picked, the pager receives
			// "A,B,". The grid is reloaded from that whole list instead of rows being added
			// locally. Form.ptypeid itself is not updated here; the next add or delete rebuilds it
			// from the grid.
			typeids = allKTypeid + typeids;
			pageParams["ktypeid"] = typeids;
			Form.grid.Pager.Refresh(pageParams);
		}
		/// <summary>
		/// 仓库组删除后重新生成列表字符
		/// </summary>
		private void SetPtypidListValue()
		{
			string ptypeid = "";
			var list = Form.grid.DataSource;
			for (int i = 0; i < list.Count; i++)
			{
				var typeid = ((IHashObject)list[i]).GetValue<string>("typeid", "");
				if (typeid != "")
				{
					ptypeid += typeid + ",";
				}
			}
			Form.ptypeid.Value = ptypeid;
		}
		internal void doDel(object sender, EventArgs e)
		{
			// Syncs the list with the grid before removing, so the id removed below is present in
			// it.
			SetPtypidListValue();
			var list = Form.grid.DataSource;
			var rowdata = Form.grid.SelectedRowData;
			if (rowdata == null) return;
			var typeid = rowdata.GetValue<string>("typeid", "");
			var allKTypeid = Form.ptypeid.Value.ToString();
			// Removes the id together with its comma by substring replacement, e.g. "A,B," without
			// B becomes "A,".
			allKTypeid = allKTypeid.Replace(typeid + ",", "");

			Form.ptypeid.Value = allKTypeid;
			// The row leaves the grid's own data source and the grid is redrawn from it, with no
			// server call.
			list.Remove(rowdata);
			Form.grid.Refresh(list);
		}

		internal void doOk(object sender, EventArgs e)
		{
			var list = Form.grid.DataSource;
			var groupname = Form.groupname.Value.ToString();
			UIUtils.CheckError(string.IsNullOrEmpty(groupname), "组名称不能为空，请设置！");
			UIUtils.CheckError(list.Count == 0, "请为仓库组添加至少一个仓库！");
			// 检查数据列表中是否包含了重复的仓库
			for (int i = 0; i < list.Count; i++)
			{
				// Compares each row with every later row. The first duplicate shows that row's
				// fullname and aborts, so nothing is sent to the service.
				for (int j = i + 1; j < list.Count; j++)
				{
					if (((IHashObject)list[i])["typeid"].ToString() == ((IHashObject)list[j])["typeid"].ToString())
					{
						MessageBox.Show("仓库[" + ((IHashObject)list[i])["fullname"].ToString() + "]重复，请先移除重复的仓库后再保存！");
						return;
					}
				}
			}

			int groupid = Convert.ToInt16(Form.groupid.Value);
			// The form closes only when the service returns 0; any other value leaves it open.
			Service.Save(list, groupid, groupname, (re) =>
			{
				if (re == 0)
				{
					Form.DoOk();
				}
			});
		}
		
		#region 自定义实现
		
		public StockGroupEditAction(StockGroupEditForm form) : base(form)
		{

		}
		public StockGroupEditAction()
		{

		}		
		
		protected override StockGroupEditForm CreateForm()
		{
			return GamlReader.LoadForm<StockGroupEditForm>("Service/StockGroupEdit.gaml");
		}		
		#endregion
	}
}
