/*
 * A pick-from-list page: a filter bar queries a header grid, selecting a header row loads its
 * detail rows into grid2, and confirming hands the checked detail rows back to the caller. doQuery
 * turns form values into pager parameters, DoSelectionChanged passes the chosen header row to
 * grid2's pager, and doCheckBox plus doConfirm both cap the detail selection at 150 rows.
 * DoFormLoaded seeds the stype filter from PageParams.
 */
using Galbenia.Windows.Controls;
using System;
using CarpaServer.QP.Vch.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.QP.Vch
{
	public class SelectMaterialAuditBillAction : PageAction<SelectMaterialAuditBillForm, SelectMaterialAuditBillServiceProxy>
	{
		/// <summary>
		/// Filled by doConfirm with grid2's selected items, which are also written to
		/// Form.SelectedItems before the form closes.
		/// </summary>
		public System.Collections.IList ReturnData = null;
		/// <summary>
		/// Last non-null header row picked; a later empty selection does not clear it.
		/// </summary>
		public Carpa.Collections.IHashObject bill;
		public SelectMaterialAuditBillAction(SelectMaterialAuditBillForm form) : base(form)
		{
		}

		public SelectMaterialAuditBillAction()
		{
		}

		protected override SelectMaterialAuditBillForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectMaterialAuditBillForm>("QP/Vch/SelectMaterialAuditBill.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
			// 控制结构归属的显示
			Form.stype.IsVisible = SysData.IfSType;
			Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
			Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
		}

		public void doQuery(System.Object sender, EventArgs e){

			Carpa.Collections.IHashObject params2 = Form.SaveData();

			Carpa.Collections.IHashObject params1 = new Carpa.Collections.HashObject();
			params1["strStartDate"] = Form.startDate.Value;
			params1["strEndDate"] = Form.endDate.Value;
			params1["strBillType"] = Form.hdnBillType.Value;
			// A missing or null dtypeid or ktypeid1 becomes an empty string, while etypeid and
			// billcode are read without that check.
			params1["strDtypeID"] = params2.ContainsKey("dtypeid") && params2["dtypeid"] != null ? params2["dtypeid"] : "";
			params1["strKTypeID"] = params2.ContainsKey("ktypeid1") && params2["ktypeid1"] != null ? params2["ktypeid1"] : "";

			params1["strETypeID"] = params2["etypeid"];
			params1["strBillCode"] = params2["billcode"];

			// 控制结构归属查询
			params1["strStypeID"] = Form.stype.Value;

			Form.grid.Pager.Refresh(params1);
		}

		public void doCellRendering(System.Object sender, DataGridCellRenderingEventArgs e){
			Carpa.Collections.IHashObject data = Form.grid.GetRowData(e.RowIndex);
			// redword 2 shows red, 1 shows blue, any other value keeps the default color.
			if (data.GetValue<int>("redword") == 2) e.TextColor = "red";
			if (data.GetValue<int>("redword") == 1) e.TextColor = "blue";
		}

		public void doConfirm(System.Object sender, EventArgs e){
			ReturnData = Form.grid2.SelectedItems;
            UIUtils.CheckError(ReturnData.Count <= 0, "请选择明细！");
            // 150 rows pass, 151 fail.
            UIUtils.CheckError(ReturnData.Count > 150, "选中后单据超过了150行，请确认！");
			Form.SelectedItems.Value = ReturnData;
			Form.DoOk();
		}

		public void doCheckBox(System.Object sender, ColumnChangeEventArgs e){
            var data = Form.PageParams.Clone();
            var selectedItems = Form.grid2.SelectedItems;
            var row = (Carpa.Collections.IHashObject)e.RowData;
            // Only a row being checked is limited; unchecking is never cancelled, and e.Cancel
            // rejects the change.
            if (row.GetValue<bool>("selected"))
            {
                if (selectedItems.Count > 150)
                {
                    e.Cancel = true;
                    Galbenia.Windows.Common.MessageBox.Show("选中后单据超过了150行，请确认！");
                    return;
                }
            }
		}

		public void DoSelectionChanged(System.Object sender, EventArgs e){

			Carpa.Collections.IHashObject data = Form.grid.SelectedRowData;

			if (data == null) {
				// Clears the details but keeps the previous value in bill.
				Form.grid2.DataSource = null;
			} else {
				Form.grid2.Pager.Refresh(data);
				bill = data;
			}
		}

        public void DoFormLoaded(System.Object sender, EventArgs e)
        {
            // DisplayField is set first so the following lines store sfullname under that field
            // alongside stypeid.
            Form.stype.DisplayField = "sfullname";
            Form.DataController.SetValue(Form.stype.DataField, PageParams.GetValue<string>("stypeid"));
            Form.DataController.SetValue(Form.stype.DisplayField, PageParams.GetValue<string>("sfullname"));
            Form.stype.Value = PageParams.GetValue<string>("stypeid");
        }

	}
}
