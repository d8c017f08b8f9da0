/*
 * A dialog for entering a list of atype rows, each with a total amount. Picking an atype either
 * adds a new row with a total of 0 or moves focus to the existing row for that id. A row whose
 * atypeid is cleared is deleted. DoOk checks that all nonzero totals have the same sign, stores
 * the grid rows in AtypeList and then closes the form.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.vch.Retail.Proxy;

namespace CarpaClient.vch.Retail
{
	public class RetailAtype_InputAction : PageAction<RetailAtype_InputForm, RetailAtype_InputServiceProxy>
	{
		/// <summary>
		/// Stays null until DoOk runs, so it should be read only after the dialog is confirmed.
		/// </summary>
		public  IList AtypeList
		{
			get
			{
				return _AtypeList;
			}
		}

		#region form events
		public override void Initialize()
		{
			base.Initialize();
		}
		internal void DoOk(object sender, EventArgs e)
		{
			IList list = Form.grid.SaveData();
			if (list != null && list.Count > 0)
			{
				IHashObject flags = new HashObject();
				foreach (IHashObject item in list)
				{
					// flagA marks a positive total and flagB a negative one. For totals 5, 0, -3:
					// 5 sets flagA, 0 is skipped, and -3 finds flagA, so the error is reported.
					if (item.GetValue<decimal>("total") > 0 && flags.ContainsKey("flagB"))
					{
						UIUtils.CheckError(true, "金额方向必须一致！");
					}
					if (item.GetValue<decimal>("total") < 0 && flags.ContainsKey("flagA"))
					{
						UIUtils.CheckError(true, "金额方向必须一致！");
					}

					if (item.GetValue<decimal>("total") == 0)
						continue;

					flags[item.GetValue<decimal>("total") > 0 ? "flagA" : "flagB"] = 0;
				}
			}

			_AtypeList = list;
			Form.DoOk();
		}

		internal void OnAtypeSelected(object sender, SelectorSelectedEventArgs e)
		{
			// A selection with no value or no display text is ignored.
			if (e.Edit.Value == null || string.IsNullOrEmpty(e.Edit.Text)) return;
			int dupRow = -1;
			var grid = Form.grid;
			if (grid.RecordCount > 0)
			{
				// Looks for an existing row with the same atypeid so the same atype is never added
				// twice.
				for (int i = 0; i < grid.RecordCount; i++)
				{
					var item = (IHashObject)grid.GetRowData(i);
					if (item == null)
						continue;
					if (e.Edit.Value.ToString() == item.GetValue<string>("atypeid"))
					{
						dupRow = i;
						break;
					}
				}
			}
			if (dupRow > -1)
			{
				grid.SelectedRowIndex = dupRow;
				grid.Columns["total"].Focus();
			}
			else
			{
				// A new row starts with a total of 0, which DoOk skips in its sign check.
				var item = new HashObject();
				item["atypeid"] = e.Edit.Value;
				item["afullname"] = e.Edit.Text;
				item["total"] = 0;
				grid.AppendRowData(item);
			}
		}
		internal void OnAtypeChange(object sender, ColumnChangeEventArgs e)
		{
			var item = e.RowData as IHashObject;
			if (item == null)
				return;
			// Emptying the atypeid removes the whole row.
			if (string.IsNullOrEmpty(item.GetValue<string>("atypeid")))
				e.Column.OwningGrid.DeleteRow(e.RowIndex);
		}
		IList _AtypeList = null;
		#endregion

		#region construction
		public RetailAtype_InputAction(RetailAtype_InputForm form) : base(form)
		{
		}
		public RetailAtype_InputAction()
		{
		}
		protected override RetailAtype_InputForm CreateForm()
		{
			return GamlReader.LoadForm<RetailAtype_InputForm>("vch/Retail/RetailAtype_Input.gaml");
		}
		#endregion
	}
}
