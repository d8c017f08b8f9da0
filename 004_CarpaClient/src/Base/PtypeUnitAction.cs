/*
 * Drives the product-unit list page: it enables toolbar buttons from permission flags, opens an
 * edit dialog to add or modify units, and deletes units after confirmation. Add and modify both
 * create a PtypeUnitEditAction through the object factory and tell it the mode through
 * PageParams["optype"]. Modify and delete capture the selected row index before any dialog opens,
 * so the grid can refresh or remove that row afterwards. The row whose unitsid is 1 is handled
 * separately on delete and on row hover.
 */
using System;
using System.Collections.Generic;

using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
	public class PtypeUnitAction : ReportBasePager<PtypeUnitForm, PtypeUnitServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			this.Form.Add.IsEnabled = Limit.LIMIT_PTYPE_UNIT_ADDNEW;
			this.Form.Mod.IsEnabled = Limit.LIMIT_PTYPE_UNIT_EDIT;
			this.Form.Del.IsEnabled = Limit.LIMIT_PTYPE_UNIT_DELETE;
		}
		
		public override bool ExportLimit()
		{
			return Limit.LIMIT_PTYPE_UNIT_EXPORT;
		}
		
		public override bool PrintLimit()
		{
			return Limit.LIMIT_PTYPE_UNIT_PRINT;
		}


		public void doAdd(object sender, EventArgs e)
		{
			PageAction pa = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PtypeUnitEditAction));
			pa.PageParams["optype"] = "a";
			IHashObject data = this.Form.grid.SelectedRowData;
			// With no row selected the edit page receives an empty usercode rather than null.
			pa.PageParams["usercode"] = data == null ? "" : data.GetValue<string>("usercode");
			pa.ExecuteModal();
			new ActionFormEvent().doClosedRefreshPage(this.Form.grid, pa);		}

		public void doMod(object sender, EventArgs e)
		{
			// Either the edit permission or the general unit permission is enough; double-click
			// goes through this same check.
			if(!Limit.LIMIT_PTYPE_UNIT_EDIT && !Limit.LIMIT_PTYPE_UNIT) return;
IHashObject data = this.Form.grid.SelectedRowData;
			if (data == null) return;
			int index = this.Form.grid.SelectedRowIndex;
			
			PageAction pa = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PtypeUnitEditAction));
			pa.PageParams["optype"] = "m";
			// The whole selected row is copied into the page parameters, so the edit page starts
			// from the current values.
			data.CopyTo(pa.PageParams);
			pa.ExecuteModal();
			// When the dialog closes the current page is reloaded, and the previously selected
			// index is selected again once the reload finishes.
			pa.Form.Closed += (sender1, e1) =>
			{
				this.Form.grid.Pager.RefreshPage(() => {
					this.Form.grid.SetSelectedRowIndex(index, false);
				});
			};
		}

		public void doDel(object sender, EventArgs e)
		{
			IHashObject data = this.Form.grid.SelectedRowData;
			if (data == null) return;
			// The unit with unitsid 1 is the system default unit; this check carries the message
			// that it cannot be deleted.
			UIUtils.CheckError(data.GetValue<int>("unitsid")==1,"此单位是系统默认计量单位，不能删除！");
			int index = this.Form.grid.SelectedRowIndex;
			
			string strTip ="1.基本信息一旦删除则系统对此信息进行物理删除，再也无法恢复\n\n2.请慎重确认是否删除此基本信息\n\n3.[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";

			// The server delete runs only after the user confirms, and the grid row is removed
			// only from the server's callback.
			MessageBoxConfirm.ConfirmOk(strTip, () =>
			{
				Service.doDel(data.GetValue<int>("unitsid"), () =>
				{
					this.Form.grid.DeleteRow(index, () =>
						{
							MessageBox.Show("该记录已成功删除！");
						});
				});
			} );	}

	#region IFormActionCoupling

		public void doRowDoubleClick(object sender, EventArgs e)
		{
			doMod(sender, e);
		}

	#endregion
		

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			bool enabled = Limit.LIMIT_PTYPE_UNIT_EDIT;
			// unitsid is read as a string here; for the row with value "1" the tip is built with
			// editing disabled.
			if ((e.RowData as IHashObject).GetValue<string>("unitsid") == "1")
				enabled = false;
		
			new SetTipBaseTraveler(enabled).SetTipBase(sender,e);
		}
	

		public PtypeUnitAction(PtypeUnitForm form) : base(form) { }
		public PtypeUnitAction() { }

		protected override PtypeUnitForm CreateForm()
		{
			return GamlReader.LoadForm<PtypeUnitForm>("Base/PtypeUnit.gaml");
		}
	}

}
