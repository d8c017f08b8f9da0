using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售单的导入单据、明细导入 (written after its callers, SaleBillForm's ImportBill and btnImport
    /// menu items, and its twins, the sale order's and the delivery bill's doImportBill/doImport):
    /// rows picked from other bills, or rows read by the import control with the sale bill's
    /// template (11: 销售出库单导入模板.xml, as DraftBillCxAction pairs them), join the details.
    /// </summary>
    public partial class SaleBillAction
    {
        /// <summary>
        /// 导入单据
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            var bill = Form.SaveData(true).Clone();
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            // The bill types a sale takes rows from, as the sale order and the delivery bill list them.
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["issale"] = "1";
            action.PageParams["isservice"] = true;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                var findBill = action.Form.SaveData();
                var items = (IList)findBill["SelectedItems1"];
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    var head = (HashObject)items[i];
                    bill["explain"] = head["explain"];
                    AllowCurrenyTrac(head);
                }
                items = (IList)findBill["SelectedItems"];
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    IHashObject rowData = new StatUtils().doImportBillRowData((HashObject)items[i]);
                    var data = new HashObject();
                    _initDetailData(data);
                    var newrowdata = CarpaClient.Utils.StringHelper.CombineHash(data, rowData);
                    GridCalcRunner.CurrencyChange(newrowdata);
                    GridCalcRunner.SetAssistantUnit(newrowdata);
                    newrowdata["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newrowdata.GetValue<string>("munit", ""), newrowdata.GetValue<decimal>("munitrate", new decimal(1)).ToString("0.########"), newrowdata.GetValue<string>("unit", ""));
                    // Without the cost price right, and unless the source hides prices, the rows
                    // hide their prices (IsClearData asks before they are edited).
                    if (!Limit.LIMIT_CHECKCOSTPRICE && !findBill.GetValue<bool>("noprice", false))
                        newrowdata["nocostlimit"] = true;
                    billDetails.Add(newrowdata);
                }
                // One warehouse for the bill: the rows' own warehouses and cargos are cleared, so
                // ChangeGridKtype gives them the header's.
                if (!Pack._IfUseMulKtype)
                {
                    foreach (IHashObject item in billDetails)
                    {
                        foreach (string key in new[] { "ktypeid", "kfullname", "ktypeid2", "kfullname2", "outcargoid", "incargoid", "cargofullnameout", "cargofullnamein", "cargoid", "cargofullname" })
                        {
                            if (item.ContainsKey(key)) item[key] = null;
                        }
                    }
                }
                foreach (IHashObject item in billDetails)
                {
                    if (item.ContainsKey("accountqty")) item["accountqty"] = null;
                }
                bill["details"] = billDetails;
                Form.DataSource = bill;
                Service.IfReGetBillCode((int)Pack.BillType, "仓库编号", new WebServiceSucceedEventHandler<bool>(delegate(bool result)
                {
                    if (result)
                        ButtonClickRunner.doGetNewBillCode("GET");
                }));
                ChangeGridKtype(Form.Stock);
                doChangeAccountQty(Form.Stock);
                RefreshPrice(Form.Grid);
                _modified = true;
            };
        }

        /// <summary>
        /// 明细导入
        /// </summary>
        public void doImport(object sender, EventArgs e)
        {
            if (!Form.BillAssistant.IsVisible) return;
            var data = Pack.Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("ktypeid")), "请选择仓库！");
            // The import is keyed by user, bill type 11 and branch; the user's earlier import rows go first.
            var stype = UserInfo.UserID + "я11" + "#" + data.GetValue<string>("stypeid");
            Service.DeleteImportInfo(UserInfo.UserID, "11");
            var maindata = new HashObject();
            maindata.Add(ConfigKeyData.UserID, stype);
            maindata.Add("billtype", "11");
            maindata.Add("btypeid", Form.Btype.Value);
            ImportUtils.SendConfigData("销售出库单导入模板.xml", ImportUtils.Add(maindata));

            var items = Service.ShowImportInfo(UserInfo.UserID, "11");
            if (items == null || items.Count == 0) return;
            var oldData = Form.Grid.SaveData();
            foreach (IHashObject rowData in items)
            {
                rowData["pricesource"] = "来自单据信息导入";
                // Missing tax and discount take the header's.
                if (rowData["tax"] == null || rowData["tax"].ToString().Trim().Length == 0)
                    rowData["tax"] = Form.Tax.Text.Trim();
                if (rowData["discount"] == null || rowData["discount"].ToString().Trim().Length == 0)
                    rowData["discount"] = Form.Discount.Text.Trim();
                var newrowData = ToRowData(rowData);
                if (!string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid")))
                {
                    newrowData["ktypeid"] = rowData["ktypeid"];
                    newrowData["kfullname"] = rowData["kfullname"];
                }
                if (!string.IsNullOrEmpty(rowData.GetValue<string>("cargoid")))
                {
                    newrowData["cargoid"] = rowData["cargoid"];
                    newrowData["cargofullname"] = rowData["cargofullname"];
                }
                else
                {
                    _InitFillCargoKid(newrowData, newrowData);
                }
                if (rowData.GetValue<Decimal>("discount", new decimal(0)) != new decimal(0))
                    newrowData["discount"] = rowData.GetValue<Decimal>("discount");
                if (rowData.GetValue<Decimal>("tax", new decimal(0)) != new decimal(0))
                    newrowData["tax"] = rowData.GetValue<Decimal>("tax");
                if (rowData.GetValue<Decimal>("mqty", new decimal(0)) != new decimal(0))
                {
                    newrowData["mqty"] = rowData.GetValue<Decimal>("mqty");
                    GridCalcRunner.NewMqtyChange(newrowData);
                }
                if (rowData.GetValue<Decimal>("strprice", new decimal(0)) != new decimal(0))
                {
                    // The template price goes into the price the user setting names: 0 the sale
                    // price, 1 the discounted price, 2 the tax-inclusive price (as the sale order's).
                    decimal price = rowData.GetValue<Decimal>("strprice", new decimal(0));
                    switch (UserConfig.SetSaleBillTempletPriceType)
                    {
                        case 0:
                            newrowData["curmsaleprice"] = price;
                            newrowData["curmdiscountprice"] = 0;
                            newrowData["curmtaxprice"] = 0;
                            GridCalcRunner.CurmSalePriceChange(newrowData);
                            break;
                        case 1:
                            newrowData["curmsaleprice"] = 0;
                            newrowData["curmdiscountprice"] = price;
                            newrowData["curmtaxprice"] = 0;
                            GridCalcRunner.CurmDiscountPriceChange(newrowData);
                            break;
                        case 2:
                            newrowData["curmsaleprice"] = 0;
                            newrowData["curmdiscountprice"] = 0;
                            newrowData["curmtaxprice"] = price;
                            GridCalcRunner.CurmTaxPriceChange(newrowData);
                            break;
                    }
                }
                newrowData["base"] = rowData.GetValue<string>("base", string.Empty);
                ClientBillUtils.CalcUnitQty(newrowData);
                oldData.Add(newrowData);
            }
            Form.Grid.DataSource = oldData;
            if (!Pack._IfUseMulKtype)
            {
                Pack.IsTriggerOtherFunction = true;
                doKtypeChange(Form.Stock, null);
                Pack.IsTriggerOtherFunction = false;
            }
            else
            {
                doAccountQty(Form.SaveData());
            }
            Service.DeleteImportInfo(UserInfo.UserID, "11");
        }
    }
}
