/*
 * Edits a grid of auxiliary units for a product; each row holds a unit id, code, name and rate
 * picked from a unit-selection dialog. Both the selector button and Enter in the code cell open
 * the dialog and copy this page's parameters to it; Enter also passes the typed text as a filter.
 * The field fl is set while the Enter-opened dialog is open, so the button path does nothing
 * meanwhile. doConfirm returns the form data only when no more than three rows carry a non-blank
 * code.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;



namespace CarpaClient.Base
{
	/// <summary>
	/// AuxiliaryUnitConvertSetAction 辅助单位换算设置
	/// </summary>
	/// 
	public class AuxiliaryUnitConvertSetAction : PageAction<AuxiliaryUnitConvertSetForm, AuxiliaryUnitConvertSetServiceProxy>
	{
		/// <summary>
		/// Holds 1 while the Enter-opened selection dialog is open. It is reset when that dialog
		/// closes or after its Ok.
		/// </summary>
		int fl = 0;
		public override void Initialize()
		{
			base.Initialize();
		}

		public void doSelectPtypeUnit(object sender, SelectorButtonClickEventArgs e)
		{
			if (fl != 0)
				return;
			
			int rowindex = this.Form.grid.SelectedRowIndex;
			IHashObject row = this.Form.grid.SelectedRowData;

			// With no selected row, a new row object is filled and written at the selected index.
			if (row == null)
			{
				row = new HashObject();
			}

			PtypeAuxiliaryUnitSelectActionAction action = ObjectFactory.Create<PtypeAuxiliaryUnitSelectActionAction>(typeof(PtypeAuxiliaryUnitSelectActionAction));
			this.Form.PageParams.CopyTo(action.PageParams);

            action.ExecuteModal();
			action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
							  
			{
				IHashObject lvo = action.ReturnData;
				
				if (this.Form.grid.SaveData() != null)
				{
					// Picking a unit whose unitsid already appears in any grid row is refused by
					// CheckError before the row is changed.
					foreach (IHashObject io in this.Form.grid.SaveData())
					{
						if (io != null)
							UIUtils.CheckError(io.GetValue<string>("unitsid", null) != null && io["unitsid"].ToString() == lvo["unitsid"].ToString(), "不能选择重复的单位");
					}
				}

				
				row["unitsid"] = lvo["unitsid"];
				row["usercode"] = lvo["usercode"];
				row["fullname"] = lvo["fullname"];
				row["rate"] = lvo["rate"];
				this.Form.grid.ModifyRowData(rowindex, row, true);
				this.Form.grid.DataSource = this.Form.grid.SaveData();
			};

		}
		//输入单位编码后失去焦点既触发的操作
		public void doAuxiliaryUnitChange(object sender, ColumnChangeEventArgs e)
		{
			IHashObject hashoobject = this.Form.grid.SelectedRowData;
			if (hashoobject == null)
			{
				hashoobject = new HashObject();
			}
			IHashObject ho = hashoobject;
			// A row missing either its code or its name is cleared by passing null as the selected
			// row's data.
			if (ho.GetValue<string>("usercode", "") == "" || ho.GetValue<string>("fullname", "") == "")
			{
				ho = null;
				this.Form.grid.ModifySelectedRowData(ho);
			}
		}
		//点击确定按钮后触发的操作
		public void doConfirm(object sender, EventArgs e)
		{
			System.Collections.IList ilist = this.Form.grid.SaveData();
			if (ilist == null)
			{
				return;
			}
			// Counts rows whose code is non-blank after trimming. For example, codes "kg", " " and
			// "box" give 2, so blank rows do not count toward the limit of three.
			int filltime = 0;
			//听过循环查询表中自定义辅助单位，超过三个提示
			foreach (HashObject item in ilist)
			{
				if (item.GetValue<string>("usercode", "") != null)
				{
					if (item.GetValue<string>("usercode", "").Trim() != "")
					{
						filltime++;
					}
				}
				
			}
			if (filltime > 3)
			{
				//A12_002 自定义辅助单位不能超过三个
				MessageBox.Show("自定义辅助单位不能超过三个");
			}
			else
			{
				this.Form.ReturnData.Value = this.Form.SaveData();
				this.Form.DoOk();
			}
			
		}
		//删除table中表行后的操作
		public void onRowDelete(object sender, RowDeleteColumnClickEventArgs e) 
		{
			this.Form.grid.DeleteSelectedRow();
			e.Cancel = true;
		}
		//输入编码后弹出下拉框
		public void doPree(object sender, Galbenia.Windows.Controls.SelectorEnterPressEventArgs e)
		{
			string filterText = "";
			if (e.Edit.Text.Trim()!= null || e.Edit.Text.Trim() !="")
				filterText = e.Edit.Text.Trim();
			
		
			//A12_003 多处调用辅助单位，因此设置一个标称判断辅助单位是否是打开状态
			fl = 1;
			int rowindex=this.Form.grid.SelectedRowIndex;
			IHashObject row=this.Form.grid.SelectedRowData;
			if(row==null)
			{
				row=new HashObject();
			}
			
			
			PtypeAuxiliaryUnitSelectActionAction action =ObjectFactory.Create<PtypeAuxiliaryUnitSelectActionAction>(typeof(PtypeAuxiliaryUnitSelectActionAction));
			this.Form.PageParams.CopyTo(action.PageParams);
			action.PageParams["filter"] = filterText;
            action.ExecuteModal();
			
				// Closing the dialog by any path clears fl through Form_Closed.
				action.Form.Closed += new EventHandler(Form_Closed);
				action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
						  {
							  IHashObject lvo = action.ReturnData;
							  if (this.Form.grid.SaveData() != null)
							  {
								  foreach (IHashObject io in this.Form.grid.SaveData())
								  {
									  if (io != null)
										  UIUtils.CheckError(io.GetValue<string>("unitsid", null) != null && io["unitsid"].ToString() == lvo["unitsid"].ToString(), "不能选择重复的单位");
								  }
							  }
							  row["unitsid"] = lvo["unitsid"];
							  row["usercode"] = lvo["usercode"];
							  row["fullname"] = lvo["fullname"];
							  row["rate"] = lvo["rate"];
							  // Unlike the button path, this writes to whichever row is selected
							  // when Ok fires, not to a captured index.
							  this.Form.grid.ModifySelectedRowData(row);
							  this.Form.grid.DataSource = this.Form.grid.SaveData();
							  fl = 0;
						  };
		}
		private void Form_Closed(object sender, System.EventArgs e)
		{
			fl = 0;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// 
		public AuxiliaryUnitConvertSetAction(AuxiliaryUnitConvertSetForm form)
			:base(form)
		{
		}

		public AuxiliaryUnitConvertSetAction()
		{
		}

		protected override AuxiliaryUnitConvertSetForm CreateForm()
		{
			return GamlReader.LoadForm<AuxiliaryUnitConvertSetForm>("Base/AuxiliaryUnitConvertSet.gaml");
		}
	}
}
