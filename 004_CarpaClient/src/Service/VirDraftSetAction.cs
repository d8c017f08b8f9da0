/*
 * Lets the user mark voucher types in a grid and saves them as two comma-joined lists: the types
 * whose virtualflag is true, and all the others. Select-all and clear only change the grid's
 * selection. doOk reads each row's virtualflag and closes the form when the service returns true.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Service;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
	public class VirDraftSetAction : PageAction<VirDraftSetForm, VirDraftSetServiceProxy>
	{
		
		public override void Initialize()
        {
			//用于该页数据初始化和页面上的各控件设置初始与应用权限
            base.Initialize();
        }
		internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			e.Hint = "双击选中或取消";
		}
		internal void doSelAll(object sender, EventArgs e)
		{
			Form.grid.SelectAll();
		}
		internal void doClear(object sender, EventArgs e)
		{
			Form.grid.DeselectAll();
		}
		internal void doOk(object sender, EventArgs e)
		{
			//保存虚拟主控
			var list = Form.grid.DataSource;
			string obferseid = "";
			string obtractid = "";
			for (int i = 0; i < list.Count; i++)
			{
				var row = (HashObject)list[i];
				var flag = row.GetValue<bool>("virtualflag");
				var type = row.GetValue<string>("vchtype");
				if (flag == true)
				{
					// Joins without a leading or trailing comma, so types X and Y give "X,Y".
					// Every row goes into exactly one of the two lists.
					obferseid = obferseid == "" ? type : obferseid + "," + type;
				}
				else {
					obtractid = obtractid == "" ? type : obtractid + "," + type;
				}
			}
			// The form closes only on a true result; otherwise it stays open.
			Service.Save(obferseid, obtractid, (re) =>
			{
				if (re)
				{
					Form.DoOk();
				}
			});
		}

		#region 自定义实现
		
		public VirDraftSetAction(VirDraftSetForm form) : base(form)
		{

		}
		public VirDraftSetAction()
		{

		}		
		
		protected override VirDraftSetForm CreateForm()
		{
			return GamlReader.LoadForm<VirDraftSetForm>("Service/VirDraftSet.gaml");
		}		
		#endregion
	}
}
