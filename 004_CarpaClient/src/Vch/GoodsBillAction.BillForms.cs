// Written after the handlers beside it (GoodsBillAction.FormHandlers, .Members): the handlers that the allot, exchange, packet, give and repair bill forms wire and no file holds; the import of bill lines after AllotBillAction/GiveBillAction.doImportBill and the barcode print after BuyBillAction.doMulBarPrint, shared by the bills written beside them.
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// 换货、拆装单一侧的仓库改变：该仓库对应表格(按控件名 StockIn/StockOut)各行改为新仓库并重填货位，
        /// 再同另一侧的 doKtypeChange。
        /// </summary>
        public void doStockChangeCargoSpace(object sender, EventArgs e)
        {
            SelectorEdit edit = sender as SelectorEdit;
            if (edit != null && edit.Value != null)
                ChangeGridKtype(edit);
            doKtypeChange(sender, e);
        }

        /// <summary>
        /// 参考成本价栏：没有参考成本价权限(LIMIT_REFERENCE_COSTPRICE)时显示为****。
        /// </summary>
        public void doNoCostDisplayTextByReferprice(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (!Limit.LIMIT_REFERENCE_COSTPRICE && e.RowData != null)
            {
                e.Text = "****";
            }
        }

        /// <summary>
        /// 维修属性栏改变：属性为1的行不用货位，货位清空(同 RepairChangeBillAction.doGridCellBeginEdit)；
        /// 其余的行按仓库重填唯一货位，再重取该行的可用库存。
        /// </summary>
        public void WxPropertyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            currentGrid = e.Column.OwningGrid;
            if (row.GetValue<string>("wxproperty", "0") == "1")
            {
                row["cargoid"] = string.Empty;
                row["cargofullname"] = string.Empty;
            }
            else
            {
                _InitFillCargoKidByChange(row, row);
            }
            RefreshEditedRowAccount(e);
        }

        /// <summary>
        /// 导入单据明细的来源单据类型(AllotBillAction、GiveBillAction.doImportBill 所列)。
        /// </summary>
        protected const string ImportBillTypes = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";

        /// <summary>
        /// 导入单据明细(AllotBillAction、GiveBillAction.doImportBill)：在 ImportBillAction 选来源单据的明细，
        /// 各行以新行初值补全、算辅助单位后加到表格末尾。
        /// </summary>
        protected void ImportBillDetails(DataGrid grid, IHashObject pageParams)
        {
            IList details = grid.SaveData();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            action.PageParams["billtypes"] = ImportBillTypes;
            action.PageParams["billcount"] = details.Count;
            pageParams.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject parameter = action.Form.SaveData();
                foreach (IHashObject item in (IList)parameter["SelectedItems1"] ?? new ArrayList())
                {
                    // 导入控制外币开关，不控制则清空外币信息
                    AllowCurrenyTrac(item);
                }
                foreach (IHashObject selected in (IList)parameter["SelectedItems"] ?? new ArrayList())
                {
                    IHashObject item = new StatUtils().doImportBillRowData(selected);
                    IHashObject row = new HashObject();
                    _initDetailData(row);
                    item.CopyTo(row);
                    GridCalcRunner.SetAssistantUnit(row);
                    if (!Limit.LIMIT_CHECKCOSTPRICE && !parameter.GetValue<bool>("noprice", false))
                    {
                        row["nocostlimit"] = true;
                    }
                    details.Add(row);
                }
                grid.DataSource = details;
            };
        }

        /// <summary>
        /// 多条码打印(BuyBillAction.doMulBarPrint)：有商品、条码且数量四舍五入不小于1的行按行序交给条码打印页。
        /// </summary>
        protected void PrintBillBarcodes(IList billDetails, DateEdit billDate, object stypeid, string sfullname)
        {
            UIUtils.CheckError(billDetails.Count == 0, "没有选择商品！");
            string ptypeids = "";
            string entrycodes = "";
            IHashObject qtyHash = new HashObject();
            IHashObject itemidHash = new HashObject();
            IHashObject itemnameHash = new HashObject();
            IHashObject cargoHash = new HashObject();
            IHashObject goodsnumberHash = new HashObject();
            IHashObject kfullnamesHash = new HashObject();
            IHashObject producedateHash = new HashObject();
            IHashObject validdateHash = new HashObject();
            foreach (IHashObject row in billDetails)
            {
                if (row.GetValue<string>("typeid", "") != "" && row.GetValue<string>("entrycode", "") != "")
                {
                    entrycodes = entrycodes + "," + row.GetValue<string>("typeid", "");
                    if (row.GetValue<double>("qty", 0) < 0.5) continue;
                    ptypeids = ptypeids == "" ? row.GetValue<string>("typeid", "") : ptypeids + "," + row.GetValue<string>("typeid", "");
                    string index = qtyHash.Count.ToString();
                    qtyHash[index] = row.GetValue<long>("qty", 1) == 0 ? 1 : row.GetValue<long>("qty", 1);
                    itemidHash[index] = row.GetValue<string>("itemid", "");
                    itemnameHash[index] = row.GetValue<string>("itemname", "");
                    cargoHash[index] = row.GetValue<string>("cargofullname", "");
                    goodsnumberHash[index] = row.GetValue<string>("goodsnumber", "");
                    kfullnamesHash[index] = row.GetValue<string>("kfullname", "");
                    producedateHash[index] = row.GetValue<string>("producedate", "");
                    validdateHash[index] = row.GetValue<string>("validdate", "");
                }
            }
            UIUtils.CheckError(entrycodes == "", "所选商品没有条码，不能打印！");
            UIUtils.CheckError(ptypeids == "", "没有数量四舍五入后大于或等于1且有条码的商品！");
            IHashObject condition = new HashObject();
            condition["billdate"] = billDate.Value;
            condition["cargofullnames"] = cargoHash;
            condition["goodsnumbers"] = goodsnumberHash;
            condition["kfullnames"] = kfullnamesHash;
            condition["ptypeid"] = ptypeids;
            condition["qty"] = qtyHash;
            condition["itemid"] = itemidHash;
            condition["itemname"] = itemnameHash;
            condition["frombill"] = "1";
            condition["stypeid"] = stypeid;
            condition["sfullname"] = sfullname;
            condition["producedates"] = producedateHash;
            condition["validdates"] = validdateHash;
            condition["billtype"] = Pack.BillType;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.MultiBarcodePrintAction));
            action.Form.Width = 800;
            action.Form.Height = 600;
            new ActionFormEvent().doExecuteModal(action, condition, Pack.Form);
        }
    }
}
