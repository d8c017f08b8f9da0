// Written after the bill action of its pair (StockPickBillAction, whose finish button saves) and StockUPShelvesAction (the import of source bills and the header lock) on GoodsBillAction, with the handlers its form wires that GoodsBillAction does not hold.
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 运输配送单 (menu LIMIT_STOCK_DISTRIBUTION_VCHTYPE, page ~/Stock/StockTransportBill.gaml, bill type 414): a goods bill on GoodsBillAction that loads pick bills (OutBillGrid) and their lines (Grid), the twin of the pick bill (StockPickBillAction).
    /// Pick bills and their lines come from ImportPickBillAction; each line keeps its pick bill in frombillnumberid.
    /// </summary>
    public class StockTransportBillAction : CarpaClient.Vch.GoodsBillAction<StockTransportBillForm, CarpaServer.Stock.Proxy.StockTransportBillServiceProxy>
    {
        public StockTransportBillAction(StockTransportBillForm form) : base(form) { }

        public StockTransportBillAction() { }

        protected override StockTransportBillForm CreateForm()
        {
            return GamlReader.LoadForm<StockTransportBillForm>("Stock/StockTransportBill.gaml");
        }

        /// <summary>
        /// 载入后：运费栏按是否计运费设置，已有明细时锁定分支机构与仓库。
        /// </summary>
        public void FormLoaded(object sender, EventArgs e)
        {
            doFreightChange(Form.IsFreightMoney, e);
            doGridDataBind(Form.Grid, e);
        }

        /// <summary>
        /// 是否计运费：运费、税率、运费科目与付款金额只在计运费时可填。
        /// </summary>
        public void doFreightChange(object sender, EventArgs e)
        {
            bool freight = Form.IsFreightMoney.IsChecked;
            BatchEnabled(new IControl[] { Form.totalfreight, Form.tax, Form.Atype, Form.Atypeid1CanSelect, Form.TotalInmoney }, freight);
        }

        /// <summary>
        /// 选中拣货单：明细表格定位到该拣货单的第一行。
        /// </summary>
        public void doLoadDetails(object sender, EventArgs e)
        {
            IHashObject bill = Form.OutBillGrid.SelectedRowData;
            if (bill == null || bill.Count == 0) return;
            string billnumberid = bill.GetValue<string>("billnumberid", "");
            IList rows = Form.Grid.SaveData(true);
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = rows[i] as IHashObject;
                if (row != null && row.GetValue<string>("frombillnumberid", "") == billnumberid)
                {
                    Form.Grid.SetSelectedRowIndex(i);
                    return;
                }
            }
        }

        /// <summary>
        /// 表格绑定数据后：有明细时分支机构与仓库不能改(StockUPShelvesAction.doGridDataBind)。
        /// </summary>
        public void doGridDataBind(object sender, EventArgs e)
        {
            bool hasRows = Form.Grid.SaveData().Count > 0;
            Form.Subsite.IsEnabled = !hasRows;
            Form.Stock.IsEnabled = !hasRows;
        }

        /// <summary>
        /// 删除行之后：删去拣货单时一并删去它的明细；明细删空时分支机构与仓库可改(StockUPShelvesAction.onRowDelete)。
        /// </summary>
        public void deleteGrid(object sender, EventArgs e)
        {
            if (sender == Form.OutBillGrid)
            {
                List<string> billIds = new List<string>();
                foreach (IHashObject bill in Form.OutBillGrid.SaveData())
                {
                    billIds.Add(bill.GetValue<string>("billnumberid", ""));
                }
                IList kept = new ArrayList();
                foreach (IHashObject row in Form.Grid.SaveData())
                {
                    string from = row.GetValue<string>("frombillnumberid", "");
                    if (from == "" || billIds.Contains(from)) kept.Add(row);
                }
                Form.Grid.DataSource = kept;
            }
            doGridDataBind(sender, e);
        }

        /// <summary>
        /// 删除栏点击：只读的表格不删。
        /// </summary>
        public void OnRowDeleted(object sender, RowDeleteColumnClickEventArgs e)
        {
            if (e.Column.OwningGrid.IsReadOnly) e.Cancel = true;
        }

        /// <summary>
        /// 调入拣货单(ImportPickBillAction)：选中的拣货单进 OutBillGrid，它们的明细进 Grid。
        /// </summary>
        public void ImportPickBill(object sender, EventArgs e)
        {
            ImportPickBillAction action = ObjectFactory.Create<ImportPickBillAction>(typeof(ImportPickBillAction));
            action.PageParams["billcount"] = Form.Grid.SaveData().Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["sfullname"] = Form.Subsite.Text;
            action.PageParams["ktypeid"] = Form.Stock.Value;
            action.PageParams["kfullname"] = Form.Stock.Text;
            action.Form.Ok += (sender1, e1) =>
            {
                foreach (IHashObject bill in (IList)action.Form.SelectedItems1.Value ?? new ArrayList())
                {
                    Form.OutBillGrid.CheckCanAppend();
                    Form.OutBillGrid.AppendRowData(bill);
                }
                foreach (IHashObject item in (IList)action.Form.SelectedItems.Value ?? new ArrayList())
                {
                    IHashObject row = new HashObject();
                    _initDetailData(row);
                    item.CopyTo(row);
                    row["frombillnumberid"] = item.GetValue<string>("billnumberid", "");
                    Form.Grid.CheckCanAppend();
                    Form.Grid.AppendRowData(row);
                }
                doGridDataBind(Form.Grid, e1);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 完成：保存单据(StockPickBillAction.doFinishBill)。
        /// </summary>
        public void doFinishBill(object sender, EventArgs e)
        {
            doVaildata(sender, e);
        }
    }
}
