using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using CarpaClient.QP.Stat;
using CarpaClient.Utils;

// Written for the one-warehouse stock bills whose import menu item no file holds (the surplus bill
// OverFlowBillAction; the loss bill LoseBillAction is its pair): the import of the lines of other
// bills, after StBackBillAction.doImportBill, over the bill's header warehouse "Stock", with the
// list of importable bill types that the goods bills' imports share.

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// 导入单据：选中单据的明细加到本单表体，表头仓库清空后按本单仓库重填各行（多仓库时各行保留自己的仓库）
        /// </summary>
        protected void ImportSourceBills()
        {
            IHashObject bill = Pack.Form.SaveData(true).Clone();
            IList billDetails = (IList)bill["details"];

            PageAction action = ObjFty.New<CarpaClient.QP.Stat.ImportBillAction>();
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Pack.Subsite == null ? null : Pack.Subsite.Value;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                bill["ktypeid"] = null;
                bill["kfullname"] = null;
                if (!isMulKtype)
                    new StatUtils().ClearAccountQty(billDetails);

                IHashObject data = action.Form.SaveData();
                IList sourceBills = (IList)data["SelectedItems1"];
                for (int i = 0; i < sourceBills.Count; i++)
                {
                    IHashObject sourceBill = (IHashObject)sourceBills[i];
                    bill["explain"] = sourceBill["explain"];
                    AllowCurrenyTrac(sourceBill);
                }
                IList selectedDatas = (IList)data["SelectedItems"];
                for (int i = 0; i < selectedDatas.Count; i++)
                {
                    IHashObject details = new StatUtils().doImportBillRowData((IHashObject)selectedDatas[i]);
                    HashObject rowData = new HashObject();
                    _initDetailData(rowData);
                    IHashObject newData = StringHelper.CombineHash(rowData, details);
                    GridCalcRunner.CurrencyChange(newData);
                    GridCalcRunner.SetAssistantUnit(newData);
                    newData["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newData.GetValue<string>("munit", ""), newData.GetValue<decimal>("munitrate", 1).ToString("0.########"),
                                                        newData.GetValue<string>("unit", ""));
                    if (!CarpaClient.Limit.LIMIT_CHECKCOSTPRICE && !data.GetValue<bool>("noprice", false))
                        newData["nocostlimit"] = true;
                    billDetails.Add(newData);
                }
                if (!Pack._IfUseMulKtype)
                {
                    foreach (IHashObject detail in billDetails)
                    {
                        foreach (string field in new[] { "ktypeid", "kfullname", "cargoid", "cargofullname" })
                        {
                            if (detail.ContainsKey(field))
                                detail[field] = null;
                        }
                    }
                }
                bill["details"] = billDetails;
                bill["nocostlimit"] = (!CarpaClient.Limit.LIMIT_CHECKCOSTPRICE && !data.GetValue<bool>("noprice", false));
                Pack.Form.DataSource = bill;
                Service.IfReGetBillCode((int)Pack.BillType, "仓库编号", delegate(bool result)
                {
                    if (result)
                        ButtonClickRunner.doGetNewBillCode("GET");
                });
                ChangeGridKtype(Pack.stockEdit);
                doChangeAccountQty(Pack.stockEdit);
                RefreshPrice(Pack.Grid);
                doSetRelaceText(bill);
                _modified = true;
            };
        }
    }
}
