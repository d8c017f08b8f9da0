using System;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;
using System.ComponentModel;
using System.Collections;
using SelneFen.Vch;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using CarpaClient.PromoForBill;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The sale bill's handlers that its form wires and no file holds, each after the combination
    /// sale bill's of the same name (its nearest twin); those SendPtypeBillAction shares are on
    /// GoodsBillAction (GoodsBillAction.SaleForms).
    /// </summary>
    public partial class SaleBillAction : GoodsBillAction<SaleBillForm, SaleBillServiceProxy>, IPromoBill
    {
        /// <summary>
        /// 商品成本(对应菜单项msiCbprice)
        /// </summary>
        public void doShowCostInfo(object sender, System.EventArgs e)
        {
            // Runs only while the bill assistant panel is shown; if it is hidden the whole check
            // is skipped silently.
            if (Form.BillAssistant.IsVisible)
            {
                //上线对象      
                UIUtils.CheckError((Form.Denominated.Text == "" ? true : false), "结算单位不能为空！");
                UIUtils.CheckError((SysData.IfSType == true && Form.Subsite.Text == "" ? true : false), "分支机构不能为空！");
                string ptypeids = "";
                string stockids = "";
                string stypeid = "";
                decimal totalPerfValue = new decimal(0);
                decimal totalCostPrice = new decimal(0);
                string qtys = "";
                //获取数据
                IHashObject data = Form.SaveData().Clone();
                stypeid = data.GetValue<string>("stypeid");
                System.Collections.IList dataDetailList = (System.Collections.IList)data["details"];
                int length = dataDetailList.Count;
                for (int i = 0; i < length; i++)
                {
                    IHashObject dataDetail = (IHashObject)dataDetailList[i];
                    BillDetail BillDetail = new BillDetail();
                    BillDetail.FromHash(dataDetail);
                    // A row that fails the detail check ends the whole command with no message
                    // box.
                    if (!checkGridDetail(BillDetail)) return;
                    if (dataDetail.GetValue<string>("typeid", "") != "")
                    {
                        UIUtils.CheckError((dataDetail.ContainsKey("ktypeid") && (dataDetail)["ktypeid"].ToString() != "" ? false : true), string.Format("请先为[{0}]选择仓库！", (dataDetail)["fullname"].ToString()));
                        // A result of -1 means no stock cost exists for this goods and warehouse
                        // pair. That is only an error for goods that are not services.
                        int res = Service.ExistsGoodsStocksPtype((dataDetail)["typeid"].ToString(), (dataDetail)["ktypeid"].ToString());
                        UIUtils.CheckError((res == -1 && dataDetail.GetValue<int>("isservice", 0) != 1) ? true : false, string.Format("[ {0} ]没有取到库存成本，无法计算！", (dataDetail)["fullname"].ToString()));
                        // The first row with goods starts each list with no leading comma. Every
                        // later row appends a comma and then its value.
                        if (ptypeids == "")
                        {
                            ptypeids = (dataDetail)["typeid"].ToString();
                            if ((dataDetail)["isunittwo"].ToString() == "1")
                            {
                                // For a second-unit row the quantity is turned into the base unit
                                // before it is sent, rounded to 4 places. For example, qty 2.5
                                // with unitrate 12 gives 30.0000. A missing qty is sent as "0" so
                                // the list keeps its length.
                                qtys = (dataDetail)["qty"] == null ? "0" : (Math.roundTo(System.Convert.ToDecimal((dataDetail)["qty"]) * System.Convert.ToDecimal((dataDetail)["unitrate"]), 4)).toString();
                            }
                            else
                            {
                                qtys = (dataDetail)["qty"] == null ? "0" : (dataDetail)["qty"].ToString();
                            }
                            stockids = (dataDetail)["ktypeid"].ToString();
                        }
                        else
                        {
                            ptypeids = ptypeids + "," + (dataDetail)["typeid"].ToString();
                            if ((dataDetail)["isunittwo"].ToString() == "1")
                            {
                                qtys = qtys + ((dataDetail)["qty"] == null ? ",0" : "," + (Math.roundTo(System.Convert.ToDecimal((dataDetail)["qty"]) * System.Convert.ToDecimal((dataDetail)["unitrate"]), 4)).toString());
                            }
                            else
                            {
                                qtys = qtys + ((dataDetail)["qty"] == null ? ",0" : "," + (dataDetail)["qty"].ToString());
                            }
                            stockids = stockids + "," + (dataDetail)["ktypeid"].ToString();
                        }
                        // The sales total is the sum of discounttotal per row, each rounded to 2
                        // places first. For example, 10.005 and 3.004 add up as 10.01 + 3.00 =
                        // 13.01.
                        totalPerfValue = totalPerfValue + ((dataDetail)["discounttotal"] == null ? new decimal(0) : Math.roundTo(System.Convert.ToDecimal((dataDetail)["discounttotal"]), 2));
                        // When costing mode is 3, the cost comes from each row's goodsnumberprice
                        // and is totalled here on the client instead of taken from the server.
                        if (Limit.LIMIT_CHECKCOSTPRICE && (SysData.Costing == 3))
                        {
                            UIUtils.CheckError((dataDetail)["goodsnumberprice"] == null, string.Format("[ {0} ]没有取到库存成本，无法计算！", (dataDetail)["fullname"].ToString()));
                            UIUtils.CheckError(System.Convert.ToDecimal((dataDetail)["goodsnumberprice"]) <= new decimal(0) && dataDetail.GetValue<int>("isservice", 0) != 1, string.Format("[ {0} ]没有取到库存成本，无法计算！", (dataDetail)["fullname"].ToString()));
                            // A service item passes the price check above even with a zero or
                            // negative price. It is then forced to 0 so it adds no cost.
                            if (dataDetail.GetValue<string>("isservice") == "1")
                                (dataDetail)["goodsnumberprice"] = 0;
                            // Both the price and the raw qty are rounded to 2 places before they
                            // are multiplied. For example, 3.456 × 2 gives 3.46 × 2.00 = 6.92. The
                            // qty here is not converted by unitrate, unlike the qty sent to the
                            // server.
                            totalCostPrice = totalCostPrice + (Math.roundTo(System.Convert.ToDecimal((dataDetail)["goodsnumberprice"]), 2) * Math.roundTo(System.Convert.ToDecimal((dataDetail)["qty"]), 2));
                        }
                    }
                }
                // If no row carries a typeid, the lists stay empty and the server query is never
                // reached.
                UIUtils.CheckError(ptypeids == "", "没有填写商品！");
                // The ids, quantities and stock ids go to the server as three parallel
                // comma-joined lists, so the nth entry of each must belong to the same detail row.
                // A row skipped for an empty typeid adds to none of the three lists, which keeps
                // them aligned.
                IHashObject dataInfo = Service.QueryBillInfo(stypeid, ptypeids, qtys, Form.Denominated.Value.ToString(), stockids, totalPerfValue, dataDetailList);
                // With cost viewing allowed and costing mode not 3, cost and profit come from the
                // server result. With mode 3, profit is the client sales total minus the client
                // cost total. Without the right, both are masked as "****".
                if (Limit.LIMIT_CHECKCOSTPRICE && SysData.Costing != 3)
                {
                    string message = "销售单号：{0}\n应收金额：{1}\n成本金额：{2}\n本单毛利：{3}";
                    Galbenia.Windows.Common.MessageBox.Show(string.Format(message, Form.BillCode.Text, (dataInfo)["araptotal"].ToString(), (dataInfo)["total"].ToString(), (dataInfo)["maoli"].ToString()));
                }
                else if (Limit.LIMIT_CHECKCOSTPRICE && SysData.Costing == 3)
                {
                    string message = "销售单号：{0}\n应收金额：{1}\n成本金额：{2}\n本单毛利：{3}";
                    Galbenia.Windows.Common.MessageBox.Show(string.Format(message, Form.BillCode.Text, (dataInfo)["araptotal"].ToString(), totalCostPrice.ToString(), (totalPerfValue - totalCostPrice).ToString()));
                }
                else
                {
                    string message = "销售单号：{0}\n应收金额：{1}\n成本金额：{2}\n本单毛利：{3}";
                    Galbenia.Windows.Common.MessageBox.Show(string.Format(message, Form.BillCode.Text, (dataInfo)["araptotal"].ToString(), "****", "****"));
                }
            }
        }

        /// <summary>
        /// 导入单据明细(对应菜单项ImportBill；SaleOrderBillAction.doImportBill 的来源单据参数)
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            IHashObject para = new HashObject();
            para["stypeid"] = Form.Subsite.Value;
            para["issale"] = "1";
            para["isservice"] = true;
            ImportBillDetails(Form.Grid, para);
        }

        /// <summary>
        /// 明细导入(SendBackBillAction.doImport；模板为 DraftBillCxAction 配给本单据类型11的，取价字段同 SendPtypeBillAction.UpdatePrice)
        /// </summary>
        public void doImport(object sender, EventArgs e)
        {
            ImportSaleDetails("11", "销售出库单导入模板.xml", Form.PriceType.Value == null ? string.Empty : AppBillUtils.PriceType(Convert.ToInt32(Form.PriceType.Value)));
        }
    }
}
