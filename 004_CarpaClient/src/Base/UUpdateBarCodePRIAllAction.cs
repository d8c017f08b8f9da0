/*
 * Edits barcode priorities in a grid and saves them. The first row's barcode and printfirst cells
 * are locked and greyed, and the barname column is grey on every row. Ticking printfirst clears it
 * on every row first, so at most one row keeps it. Save checks priorities and print choice, sends
 * bartypeid, pri and printfirst per row, and closes with DoOk when the service returns "0".
 */
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaServer.Base.Proxy;
using Carpa.Net;
using System;
namespace CarpaClient.Base
{
	public class UUpdateBarCodePRIAllAction : PageAction<UUpdateBarCodePRIAllForm, UUpdateBarCodePRIAllServiceProxy>
	{
		public UUpdateBarCodePRIAllAction()
		{

		}

		public UUpdateBarCodePRIAllAction(UUpdateBarCodePRIAllForm form)
			: base(form)
		{

		}
		public override void Initialize()
		{
			base.Initialize();
		}

		#region Events
		/// <summary>
		/// 设置不能编辑的条码信息
		/// </summary>
		internal void doCellIsReadOnly(Object sender, DataGridCellBeginEditEventArgs e)
		{
			// Uses the grid's selected row index rather than the cell's own row, so the lock holds
			// while row 0 is the selected one.
			DataGrid dg = sender as DataGrid;
			if (dg.SelectedRowIndex == 0)
			{
				if (e.Column.DataField == "barcode")
				{
					e.Cancel = true;
				}
				if (e.Column.DataField == "printfirst")
				{
					e.Cancel = true;
				}
			}
		}
		/// <summary>
		/// 设定不能编辑的条码背景颜色
		/// </summary>
		internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
		{

			if (e.RowIndex == 0)
			{
				if (e.Column.DataField == "barcode")
				{
					e.BackColor = "#cccccc";
				}
				if (e.Column.DataField == "printfirst")
				{
					e.BackColor = "#cccccc";
				}
			}
			if (e.Column.DataField == "barname")
			{
				e.BackColor = "#cccccc";
			}
		}
		/// <summary>
		/// 点击单选
		/// </summary>
		internal void doChange(object sender, ColumnChangeEventArgs e)
		{
			// Clears printfirst on every row, then sets the edited cell to true; ticking row 2
			// therefore unticks row 0.
			for (int i = 0; i < base.Form.grid.RecordCount; i++)
			{
				IHashObject row = base.Form.grid.GetRowData(i);
				row["printfirst"] = false;
				base.Form.grid.ModifyRowData(i, row);
			}
			e.Value = true;
		}
		/// <summary>
		/// 保存条码信息
		/// </summary>
		internal void doSave(object sender, EventArgs e)
		{
			IList ds = new HashObjectList();
			IList dgs = base.Form.grid.DataSource;
			bool isInput = true;
			bool printfirst = false;
			bool isRepeat = true;
			ArrayList ar = new ArrayList();
			// One pass builds the save rows and gathers three checks: every pri is nonzero, at
			// least one printfirst equals 1, and the nonzero pri values for the repeat check.
			foreach (IHashObject obj in dgs)
			{
				IHashObject saveobj = new HashObject();
				saveobj["bartypeid"] = obj.GetValue<int>("bartypeid");
				saveobj["pri"] = obj.GetValue<int>("pri");
				saveobj["printfirst"] = obj.GetValue<int>("printfirst");
				ds.Add(saveobj);
				if (obj.GetValue<int>("pri") == 0)
				{
					isInput = false;
				}
				if (obj.GetValue<int>("printfirst") == 1)
				{
					printfirst = true;
				}
				if (obj.GetValue<int>("pri") != 0)
				{
					ar.Add(obj.GetValue<int>("pri"));
				}
			}
			if (!isInput)
			{
				MessageBox.Show("必须为设定的条码输入优先级！");
				return;
			}
			if (!printfirst)
			{
				MessageBox.Show("请设定打印优先的条码！");
				return;
			}
			// Compares each pair once; with pri values 1, 2, 2 the pair i=1, j=2 matches, so
			// isRepeat stays true only when no two values are equal.
			for (int i = 0; i < ar.Count; i++)
			{
				for (int j = i + 1; j < ar.Count; j++)
				{
					if (Convert.ToInt32(ar[i]) == Convert.ToInt32(ar[j]))
					{
						isRepeat = false;
					}
				}
			}
			if (!isRepeat)
			{
				MessageBox.Show("优先级输入重复！");
				return;
			}

			// Any result other than "0" leaves the form open with no message.
			this.Service.SaveBarCodeInfo(ds, result =>
			{
				if (result == "0")
				{
					this.Form.DoOk();
				}
			});
		}
		#endregion

		#region 实现方法
		protected override UUpdateBarCodePRIAllForm CreateForm()
		{
			return GamlReader.LoadForm<UUpdateBarCodePRIAllForm>("Base/UUpdateBarCodePRIAll.gaml");
		}
		#endregion

	}
}
