using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch;
using CarpaServer.Stock.Proxy;

// Written for the warehouse transfer bill (仓库调拨单, bill 420, ~/Stock/StockAllot.gaml; menu
// LIMIT_STORAGE_ALLOTBILL_VCHTYPE) and its form Stock/StockAllotForm: a goods bill on its own proxy
// StockAllotServiceProxy, whose form wires the handlers of the allot bill; those that GoodsBillAction
// lacks are written after AllotBillAction's of the same names (the two warehouses of each line, the
// same-warehouse cargo move IsUseCarGo, the print prices).

namespace CarpaClient.Stock
{
    /// <summary>
    /// 仓库调拨单
    /// </summary>
    public class StockAllotAction : GoodsBillAction<StockAllotForm, StockAllotServiceProxy>
    {
        public StockAllotAction(StockAllotForm form)
            : base(form)
        {
        }

        public StockAllotAction()
        {
        }

        protected override StockAllotForm CreateForm()
        {
            return GamlReader.LoadForm<StockAllotForm>("Stock/StockAllot.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // 同仓调货位或只读单据时调入仓库不能修改
            Form.StockIn.IsReadOnly = Form.IsUseCarGo.IsChecked || Form.hdnGridReadOnly.Value.ToString() == "1";
        }

        public override void _doRefresh()
        {
            Form.Grid.FindColumn("ktypeid2").IsReadOnly = Form.IsUseCarGo.IsChecked;
        }

        public override void _FillRowKinfo(IHashObject rowData)
        {
            FillKToTowGrid(Pack, rowData);
        }

        /// <summary>
        /// 调出仓库改变：同仓调货位时调入仓库随之改变，再改各行仓库
        /// </summary>
        public void doKtypeChangeNew(object sender, EventArgs e)
        {
            if (Form.IsUseCarGo.IsChecked)
            {
                Form.DataController.SetValue(Form.StockIn.DataField, Form.StockOut.Value);
                Form.DataController.SetValue((Form.StockIn as SelectorEdit).DisplayField, Form.StockOut.Text);
                Form.StockIn.Value = Form.StockOut.Value;
                IHashObject billData = Form.SaveData().Clone();
                foreach (IHashObject item in (IList)billData["details"])
                {
                    item["ktypeid2"] = item.GetValue<string>("ktypeid", "");
                    item["kfullname2"] = item.GetValue<string>("kfullname", "");
                    item["incargoid"] = item.GetValue<int>("outcargoid", 0);
                    item["cargofullnamein"] = item.GetValue<string>("cargofullnameout", "");
                }
                Form.DataSource = billData;
            }
            ChangeGridKtype((SelectorEdit)sender);
            doKtypeChange(sender, e);
        }

        /// <summary>
        /// 调入仓库改变：各行的调入仓库随之改变；不管理货位时各行的调入货位由服务重取
        /// </summary>
        public void doAllotStockInChange(object sender, EventArgs e)
        {
            string newktypeid = ((SelectorEdit)sender).Value.ToString();
            ChangeGridKtype((SelectorEdit)sender);
            if (UserConfig.mngcargospace) return;
            DataGrid grid = Pack.Grid;
            IList rows = grid.SaveData();
            if (rows.Count > 0)
            {
                Service.StockInChangeQueryCargoSpace(rows, newktypeid, resultList =>
                {
                    grid.DataSource = resultList;
                });
            }
        }

        /// <summary>
        /// 表格调出仓库改变：同仓调货位时调入仓库同调出仓库
        /// </summary>
        public void doGridStypeStockChange(object sender, ColumnChangeEventArgs e)
        {
            doGridStockChange(sender, e);
            if ((e.Value ?? "").ToString() == "") return;
            if (Form.IsUseCarGo.IsChecked)
            {
                IHashObject rowData = Form.Grid.SelectedRowData;
                rowData["ktypeid2"] = rowData.GetValue<string>("ktypeid");
                rowData["kfullname2"] = rowData.GetValue<string>("kfullname");
                _InitFillCargoKidByChange(rowData, rowData);
                Form.Grid.ModifySelectedRowData(rowData);
            }
        }

        /// <summary>
        /// 表格调入仓库改变：调入货位为该仓库的默认货位
        /// </summary>
        public void doGridInStockChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData;
            SetInCargo(rowData, (e.Value ?? "").ToString());
            Form.Grid.ModifySelectedRowData(rowData);
        }

        /// <summary>
        /// 是否同仓调货位：调入仓库同调出仓库且不能修改
        /// </summary>
        public void doIsUseCarGo(object sender, EventArgs e)
        {
            if (Form.IsUseCarGo.IsChecked)
            {
                Form.StockIn.IsReadOnly = true;
                Form.DataController.SetValue((Form.StockIn as SelectorEdit).DisplayField, Form.StockOut.Text);
                Form.StockIn.Value = Form.StockOut.Value;
                IList rows = Pack.Grid.SaveData();
                if (rows.Count > 0)
                {
                    foreach (IHashObject row in rows)
                    {
                        if (string.IsNullOrEmpty(row.GetValue<string>("ktypeid", ""))) continue;
                        if (row.GetValue<string>("ktypeid", "") == row.GetValue<string>("ktypeid2", "")) continue;
                        row["ktypeid2"] = row["ktypeid"];
                        row["kfullname2"] = row["kfullname"];
                        row["incargoid"] = "";
                        row["cargofullnamein"] = "";
                    }
                    Pack.Grid.DataSource = rows;
                }
            }
            else
            {
                Form.StockIn.IsReadOnly = false;
            }
            Form.Grid.FindColumn("ktypeid2").IsReadOnly = Form.IsUseCarGo.IsChecked;
        }

        /// <summary>
        /// 打印明细：移动加权平均时已保存的单据按金额÷数量打印单价
        /// </summary>
        public void doInitReportDetailListSelf(object sender, ReportInitDetailListEventArgs e)
        {
            PrintRunner.doInitReportDetailList(sender, e);
            if (SysData.Costing != 0) return;
            if ((Form.BillNumberId.Value ?? "-1").ToString() == "-1" || Convert.ToBoolean(Form.Draft.Value)) return;
            IHashObjectList lists = e.List ?? new HashObjectList();
            for (int i = 0; i < lists.Count; i++)
            {
                IHashObject item = lists[i] as IHashObject;
                if (item.GetValue<decimal>("qty", 1) != 0)
                    item["price"] = Math.roundTo(item.GetValue<decimal>("total", 0) / item.GetValue<decimal>("qty", 1), 4);
            }
            e.List = lists;
        }

        /// <summary>
        /// 表头调出(stockout)或调入(stockin)仓库改变：各行的该仓库及其默认货位随之改变；同仓调货位时调入同调出
        /// </summary>
        public override void ChangeGridKtype(SelectorEdit sender)
        {
            string newktypeid = sender.Value.ToString();
            string newktypename = sender.Text.ToString();
            string edit = sender.Name.ToLower();
            DataGrid grid = Pack.Grid;
            for (int i = 0; i < grid.RecordCount; i++)
            {
                IHashObject rowData = grid.GetRowData(i);
                if (rowData == null) continue;
                if (edit == "stockin")
                {
                    rowData["ktypeid2"] = newktypeid;
                    rowData["kfullname2"] = newktypename;
                    SetInCargo(rowData, newktypeid);
                }
                if (edit == "stockout")
                {
                    rowData["ktypeid"] = newktypeid;
                    rowData["kfullname"] = newktypename;
                    IHashObject cargo = Service.GetRowInCargoSpace(newktypeid);
                    rowData["outcargoid"] = cargo == null ? null : (object)cargo.GetValue<int>("cargoid", 0);
                    rowData["cargofullnameout"] = cargo == null ? null : cargo.GetValue<string>("fullname", "");
                }
                if (Form.IsUseCarGo.IsChecked)
                {
                    rowData["ktypeid2"] = rowData.GetValue<string>("ktypeid", "");
                    rowData["kfullname2"] = rowData.GetValue<string>("kfullname", "");
                    SetInCargo(rowData, newktypeid);
                    _InitFillCargoKidByChange(rowData, rowData);
                }
                grid.ModifyRowData(i, rowData, true);
            }
        }

        /// <summary>
        /// 行的调入货位为仓库的默认货位（没有仓库时为0，仓库没有货位时清空）
        /// </summary>
        private void SetInCargo(IHashObject rowData, string ktypeid)
        {
            if (string.IsNullOrEmpty(ktypeid))
            {
                rowData["incargoid"] = 0;
                rowData["cargofullnamein"] = "";
                return;
            }
            IHashObject cargo = Service.GetRowInCargoSpace(ktypeid);
            rowData["incargoid"] = cargo == null ? null : (object)cargo.GetValue<int>("cargoid", 0);
            rowData["cargofullnamein"] = cargo == null ? null : cargo.GetValue<string>("fullname", "");
        }
    }
}
