/*
 * Lets the user pick units for the rows of a product-unit grid and return the selected row.
 * Initialize shows the entrycode column only when double units are enabled and the extended entry
 * code is not in use. SelectPtypeUnit opens a unit-selection dialog and, on Ok, writes the chosen
 * unit into the selected row. OnConfirm returns the selected row and closes the form.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using CommonAttribute;

namespace CarpaClient.Base
{
	[ExtendMap]
	public class BillPTypeUnitConvertAction : PageAction<BillPTypeUnitConvertForm, BillPTypeUnitConvertServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			this.Form.grid.FindColumn("entrycode").IsVisible = UserConfig.DoubleUnit && !SysData.IfUseEntryCodeEXT;
		}
		public void SelectPtypeUnit(object sender, SelectorButtonClickEventArgs e)
		{
			int rowIndex = this.Form.grid.SelectedRowIndex;
			IHashObject rowData = this.Form.grid.SelectedRowData;
			if (rowData == null)
			{
				rowData = new HashObject();
			}
			PtypeUnitSelectAction action = ObjectFactory.Create<PtypeUnitSelectAction>(typeof(PtypeUnitSelectAction));
			action.ExecuteModal();
			action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
			{
				IHashObject lvo = action.ReturnData;
				rowData["unitsid"] = lvo["unitsid"];
				rowData["usercode"] = lvo["usercode"];
				rowData["fullname"] = lvo["fullname"];
				rowData["ratetype"] = rowData.GetValue<int>("ratetype", 0);
				// Row 0 is forced to be the base unit, with rate 1, rate type 0 and the default
				// mark. Other rows keep their rate type, or get 0 if they have none.
				if (rowIndex == 0)
				{
					rowData["ratetype"] = 0;
					rowData["rate"] = 1;
					rowData["isdefaultunit"] = 1;
				}
				this.Form.grid.ModifySelectedRowData(rowData);
			};


		}

		public void OnConfirm(object sender, EventArgs e) 
		{
			IHashObject dataRow = this.Form.grid.SelectedRowData;
			// Without a selected row, nothing is returned and the form stays open.
			if (dataRow == null) 
				return;

			this.Form.ReturnData.Value = this.Form.grid.SelectedRowData;
			this.Form.DoOk();
		}

		public BillPTypeUnitConvertAction(BillPTypeUnitConvertForm form)
			: base(form)
		{
		}

		public BillPTypeUnitConvertAction()
		{
		}

		protected override BillPTypeUnitConvertForm CreateForm()
		{
			return GamlReader.LoadForm<BillPTypeUnitConvertForm>("Base/BillPTypeUnitConvert.gaml");
		}

	}
}
