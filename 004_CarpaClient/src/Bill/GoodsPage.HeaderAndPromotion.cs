/*
 * Fills the header account fields of a goods bill from its master data or multi-account list, and
 * decides which custom header fields can be edited. It also sets which toolbar buttons show, from
 * the bill's open state, voucher type and operator permissions, and fills an audit cost price on a
 * grid row. Full-amount promotion works in three steps: DoFullPromo checks that a discount column
 * exists and guards the button, then CalcFullPromo groups grid rows, sends the groups to the
 * service, and writes promotion prices back into the rows or restores normal pricing. The methods
 * share Form, GoodsBillState, VchModel, bMulti and CustomHeaderModifyData.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;


using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;

using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;

using CarpaClient;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaClient.Bill;
using CarpaClient.Common;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;


namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {
        #region LoadData(bill load /stock load )

        protected virtual void LoadBillAtypeInfo()
        {
            // The data source must really be a HashObject; any other type makes the cast yield
            // null and the method returns without touching the header.
            IHashObject masterData = this.Form.DataSource as HashObject;
            if (masterData == null) return;
            // A null MultAccount value means the bill uses one account, so the account and fee
            // account come from the master fields; otherwise the account is derived from the
            // multi-account list.
            if (this.Form.MultAccount.Value == null)
            {
                string atypeID = masterData.GetValue<string>("pri_atypeid", string.Empty);
                string atypeFullName = masterData.GetValue<string>("pri_afullname", string.Empty);
                string feeaTypeId = masterData.GetValue<string>("pri_feeatypeid", string.Empty);
                string feeaTypeFullName = masterData.GetValue<string>("pri_feeafullname", string.Empty);
                if (VchTypeHelper.BillSales(VchModel.VchType) || VchModel.VchType == VchType.库存销售发票)
                {
                    // For sales types the account is only set when the id differs from both fixed
                    // ids, so those two values leave the selector as it is.
                    if (atypeID != "00001Multi" && atypeID != "0000200006")
                    {
                        Form.Atype.SetXWSelectorValue(atypeID);
                        Form.FeeAccount.Form.DataController.SetValue(Form.FeeAccount.DisplayField, feeaTypeFullName);
                        Form.FeeAccount.Form.DataController.SetValue(Form.FeeAccount.DataField, feeaTypeId);
                    }
                }
                else if (VchTypeHelper.BillBuys(VchModel.VchType)
                         || VchTypeHelper.BillComFins(VchModel.VchType)
                         || VchTypeHelper.BillExpenses(VchModel.VchType)
                         || VchTypeHelper.BillSwitchs(VchModel.VchType)
                         || VchTypeHelper.CheckExists(VchModel.VchType, VchType.直接冲销, VchType.客户账户转预收))
                {
                    // This branch excludes only the first fixed id, so the second one is still
                    // written to the account selector here.
                    if (atypeID != "00001Multi")
                    {
                        if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.直接冲销, VchType.客户账户转预收))
                        {
                            // Only these two voucher types carry a profit account, read from the
                            // profitatypeid master field.
                            string profitatypeid = masterData.GetValue<string>("profitatypeid", string.Empty);
                            Form.ProfitAtype.SetXWSelectorValue(profitatypeid);
                        }
                        Form.Atype.SetXWSelectorValue(atypeID);
                        Form.FeeAccount.Form.DataController.SetValue(Form.FeeAccount.DisplayField, feeaTypeFullName);
                        Form.FeeAccount.Form.DataController.SetValue(Form.FeeAccount.DataField, feeaTypeId);
                    }
                }
            }
            else
            {
                // Each entry is a hash with an atypeid and a total; only entries whose total is
                // present and non-zero count as used accounts.
                ArrayList moneyList = this.Form.MultAccount.Value as ArrayList;
                IList newMoneyList = new List<IHashObject>();
                foreach (IHashObject m in moneyList)
                {
                    // total 录入有值但不为0，或为空
                    if (m.ContainsKey("total"))
                    {
                        // An empty total is stored as 0 before the decimal read, so blank input is
                        // treated as zero and dropped. For example, totals "", "50", "0" and "20"
                        // keep two entries, which selects the multi-account label.
                        if (m.GetValue<string>("total") == string.Empty) m["total"] = 0;
                        if (m.GetValue<decimal>("total") != 0)
                        {
                            newMoneyList.Add(m);
                        }
                    }
                }
                // With no non-zero entries, neither branch runs, so Atype text and bMulti keep
                // their previous values.
                if (newMoneyList.Count > 1)
                {
                    Form.Atype.Text = "现金银行多账户";
                    this.bMulti = true;
                }
                else if (newMoneyList.Count == 1)
                {
                    // With exactly one used account, its atypeid is shown in the selector like a
                    // single-account bill.
                    Form.Atype.SetXWSelectorValue(((HashObject)(newMoneyList[0])).GetValue<string>("atypeid"));
                    this.bMulti = false;
                }
            }
        }

        /// <summary>
        /// Does anything only when TopPane4 has items. It gathers the visible editors from both
        /// custom panels and from the first child of each display header row, then sets each
        /// editor's read-only state.
        /// </summary>
        public void SetCustomHeaderReadOnlyAndBindData()
        {
            #region 整单表头

            if (this.Form.TopPane4.Items.Count > 0)
            {
                ArrayList allheader = new ArrayList();
                foreach (GraspDynamicEdit item1 in this.Form.CustomPanel1.Items)
                {
                    if (item1.IsVisible)
                    {
                        allheader.Add(item1);
                    }
                }
                foreach (GraspDynamicEdit item2 in this.Form.CustomPanel2.Items)
                {
                    if (item2.IsVisible)
                    {
                        allheader.Add(item2);
                    }
                }
                foreach (HPanel item3 in this.Form.DisplayHeaderPanel.Items)
                {
                    if ((item3.Items[0] as GraspDynamicEdit).IsVisible)
                    {
                        allheader.Add(item3.Items[0]);
                    }
                }
                foreach (Galbenia.Windows.Controls.Control control in allheader)
                {
                    if (control.Name.StartsWith("custom"))
                    {
                        // The digits after the six-letter "custom" prefix become the index:
                        // "custom3" gives "3" and "custom12" gives "12". The index builds the
                        // "Xw_Vsf" key that asks the service whether the field may change after
                        // posting.
                        string index = control.Name.Length == 7 ? control.Name.Substring(control.Name.Length - 1, 1) : control.Name.Substring(control.Name.Length - 2, 2);
                        bool allowEdit = this.Service.GetAllowEditAfterPost("Xw_Vsf" + index);
                        // On an old bill, a field stays editable only when posting allows it.
                        // Edited values go into CustomHeaderModifyData under the lower-cased tag,
                        // with the display text under the same key plus "_name". New bills leave
                        // every custom field editable.
                        if(GoodsBillState.BillOpenState.Equals(BillOpenState.Old))
                        {
                            (control as GraspDynamicEdit).IsReadOnly = !allowEdit;
                            if (!(control as GraspDynamicEdit).IsReadOnly)
                            {
                                (control as GraspDynamicEdit).InnerEdit.Change += delegate(object sender, EventArgs e)
                                {
                                    CustomHeaderModifyData[(sender as TextEditBase).Tag.ToString().ToLower() + "_name"] = (sender as TextEditBase).Text;
                                    CustomHeaderModifyData[(sender as TextEditBase).Tag.ToString().ToLower()] = (sender as EditControl).Value;
                                };
                            }
                        }
                        else
                        {
                            (control as GraspDynamicEdit).IsReadOnly = false;
                        }
                    }
                    else
                    {
                        (control as GraspDynamicEdit).IsReadOnly = true;
                    }
                }
            }
            #endregion
        }
        #endregion

        #region 设置按钮       
        public virtual void SetUnionViewButtonVisible()
        {
        }
        /// <summary>
        /// Later rules overwrite earlier ones, so the order of the blocks decides the final
        /// visibility. SetUnionViewButtonVisible runs last and can override everything set here.
        /// </summary>
        public virtual void SetBillControlVisible()
        {
            bool IsOld = GoodsBillState.BillOpenState.Equals(BillOpenState.Old);
            Form.NextBill.IsVisible = true;
            Form.ForwardBill.IsVisible = true;
            Form.ViewCodeBill.IsVisible = IsOld;
            // Baseline: the code-view button shows only for old bills, and the barcode, merge and
            // import buttons show only for bills that are not old.
            Form.BarCodeEntry.IsVisible = Form.PtypeMerger.IsVisible = Form.BillImport.IsVisible = !IsOld;

            //BOH权限控制
            if (Convert.ToInt32(ServerContext["canAudit"]) == -2 && GoodsBillState.BillCurrentState != BillCurrentState.FirstNewBill && !GoodsBillState.BillOpenState.Equals(BillOpenState.Old))
            {
                // Under the canAudit value -2, every navigation and entry button is hidden, except
                // on the first new bill or an old bill.
                Form.NextBill.IsVisible = Form.ForwardBill.IsVisible = Form.ViewCodeBill.IsVisible = Form.BillImport.IsVisible = Form.BarCodeEntry.IsVisible = Form.PtypeMerger.IsVisible = false;
            }

            // New bills whose operator lacks the entry permission lose the three entry buttons.
            if (this.GoodsBillState.BillOpenState.Equals(BillOpenState.New) && !LimitUtils.GetLimit(customNum.断码录入控制, (int)OperatorLimit.Allow, UserInfo.lim))
            {
                this.Form.BarCodeEntry.IsVisible = false;
                this.Form.BillImport.IsVisible = false;
                this.Form.PtypeMerger.IsVisible = false;
            }

            if (this.GoodsBillState.BillCurrentState.Equals(BillCurrentState.LastNewBill) && this.GoodsBillState.BillReadOnlyFlag && this.GoodsBillState.BillOpenState.Equals(BillOpenState.New))
            {
                this.Form.BarCodeEntry.IsVisible = false;
                this.Form.PtypeMerger.IsVisible = false;
                this.Form.BillImport.IsVisible = false;
            }

            // A new bill made by another user hides the entry buttons when the operator may not
            // edit others' bills.
            if (!LimitUtils.Limit(customMenu.单据控制_编辑非自己所制单据, OperatorLimit.Allow, 0)
                && this.GoodsBillState.BillOpenState.Equals(BillOpenState.New) && VchModel.InputNo != UserInfo.UserID)
            {
                this.Form.BarCodeEntry.IsVisible = false;
                this.Form.PtypeMerger.IsVisible = false;
                this.Form.BillImport.IsVisible = false;
            }

            if (VchModel.VchType == VchType.商品盘点单)
            {
                // For this voucher type the audit block shows unless canAudit is -1. The audit
                // rules further down can still hide it.
                this.Form.AuditBlock.IsVisible = Convert.ToInt32(ServerContext["canAudit"]) != -1;
            }

            if (this.GoodsBillState.BillOpenState.Equals(BillOpenState.Old) || VchTypeHelper.CheckExists(VchModel.VchType, VchType.不限制商品可用比对, VchType.区间用户可用商品比对, VchType.期初预付, VchType.期初预收))
            {
                Form.RefreshButton.IsVisible = false;
            }

            // Because this runs after the permission checks above, for these voucher types the
            // three entry buttons end up depending only on BillReadOnlyFlag.
            if (VchTypeHelper.GoodsVchtypes(VchModel.VchType) || VchTypeHelper.CheckExists(VchModel.VchType, VchType.耗损单, VchType.费用单, VchType.出库单, VchType.入库单, VchType.商品盘点单, VchType.库存调价单, VchType.销售开票单))
            {
                Form.BarCodeEntry.IsVisible = !GoodsBillState.BillReadOnlyFlag;
                Form.PtypeMerger.IsVisible = !GoodsBillState.BillReadOnlyFlag;
                Form.BillImport.IsVisible = !GoodsBillState.BillReadOnlyFlag;
            }

            //草稿
            DisVoucherBtn(int.Parse((this.Form.Draft.Value ?? 0).ToString()));

            #region 单据下一张，前一张
            // 当下一张上一张时隐藏单据中的上一张下一张
            if (GoodsBillState.BillOpenState.Equals(BillOpenState.Back))
            {
                // A bill opened by paging back or forward hides its own previous and next buttons.
                this.Form.NextBill.IsVisible = false;
                this.Form.ForwardBill.IsVisible = false;
            }
            #endregion

            #region 单据审核
            // && binds tighter than ||, so a retail voucher hides the audit block in any state.
            // Otherwise only old bills that are not stocktakes, orders or physical-stock types
            // hide it.
            if (GoodsBillState.BillOpenState.Equals(BillOpenState.Old) && VchModel.VchType != VchType.商品盘点单 && !VchTypeHelper.OrderVchtypes(VchModel.VchType) && !VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType) || VchModel.IsRetail)
            {
                this.Form.AuditBlock.IsVisible = false;
            }
            if (GoodsBillState.BillOpenState.Equals(BillOpenState.New))
            {
                if (VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType) || VchModel.VchType == VchType.商品盘点单)
                {
                    // New stocktake and physical-stock bills hide the audit block, overriding the
                    // earlier canAudit-based value.
                    this.Form.AuditBlock.IsVisible = false;
                }
            }
            #endregion

            SetUnionViewButtonVisible();
        }
        public virtual void SetBillControlText()
        {
        }
        #endregion

        /// <summary>
        /// Returns true only for a bill opened by back or forward paging.
        /// </summary>
        public virtual bool CheckOneStockWarn()
        {
            return (GoodsBillState.BillOpenState.Equals(BillOpenState.Back)) ? true : false;
        }

        #region Grid KeyUp/LostFocus

        /// <summary>
        /// 与往来单位相关的数据加载（往来单位自动带出仓库事件 lookup也会触发一次）
        /// </summary>
        /// <param name="isBtypeChange">是否往来单位改变（发生改变的临界点：选择改变，输入往来单位调整光标：离开文本框）</param>
        public virtual void LoadJieData(string btypeid, string szMode, int vchCode, bool isBtypeChange = false)
        {
        }

        #endregion
        #region 往来单位选择

        /// <summary>
        /// The edit control and the selection flag are not used; only the bound list reaches the
        /// overridable AfterMdtypeDataBind hook.
        /// </summary>
        internal void DoMdtypeSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            this.AfterMdtypeDataBind(list);
        }

        public virtual void AfterMdtypeDataBind(IHashObjectList list)
        {
        }
        #endregion

        public override void GetBillCostPrice(IHashObject rowData)
        {
            // The cost is computed only for cost-price sale types that are not orders and not this
            // invoice type, and only when the hightaudit flag equals 1. Otherwise auditcostprice
            // is left unchanged.
            if (VchTypeHelper.CheckSalePLiCostPVchTypes(VchModel.VchType) &&
                !VchTypeHelper.OrderVchtypes(VchModel.VchType) && VchModel.VchType != VchType.销售开票单
                && HightAuditData.GetValue<int>("hightaudit", 0) == 1)
            {
                string ktypeid = string.Empty;
                string ptypeID = rowData.GetValue<string>("ptypeid", string.Empty);
                // The row's own warehouse is used only when several warehouses are allowed and the
                // row names one; otherwise the header warehouse applies.
                if (CheckMutiKtype() && rowData.GetValue<string>("ktypeid", string.Empty) != string.Empty)
                {
                    ktypeid = rowData.GetValue<string>("ktypeid", string.Empty);
                }
                else
                {
                    ktypeid = (string)this.Form.Ktype.Value;
                }
                // The quantity is negated, treated as an outgoing movement: a row qty of "5"
                // becomes -5.
                decimal qty = -1 * rowData.GetValue<string>("qty", "0").StringToQty(0);
                int unit = rowData.GetValue<int>("unit", 0);
                //转换成基本单位数量 
                decimal Urate = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeID, unit));
                // A non-zero unit code converts the quantity to base units with the unit rate, for
                // example -5 with a rate of 12 gives -60. Unit 0 keeps the entered quantity.
                if (rowData.GetValue<decimal>("unit", 0) != 0)
                {
                    qty = FormatData.FormatQty(qty * Urate);
                }
                HashObject p = new HashObject();
                p["ptypeid"] = ptypeID;
                p["ktypeid"] = ktypeid;
                p["ucode"] = rowData.GetValue<decimal>("unit", 0);
                // Quantities below -1000000000 are clamped to that bound before the cost request.
                p["qty"] = qty < -1000000000 ? -1000000000 : qty;
                p["costmode"] = AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty));
                p["costtotal"] = 0;
                p["prodate"] = rowData.GetValue<string>("prodate");
                p["jobnumber"] = rowData.GetValue<string>("blockno");
                p["usefulenddate"] = rowData.GetValue<string>("usefulenddate");
                p["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
                p["goodsbatchid"] = rowData.GetValue<string>("goodsbatchid", string.Empty);
                // The computed cost total for the row is stored as auditcostprice, based on the
                // row's product, warehouse, batch and date fields.
                rowData["auditcostprice"] = CalculateData.GetOnePCostTotal(p);
            }
        }

        #region 满额促销

        /// <summary>
        /// 满额促销
        /// </summary>
        internal void DoFullPromo(object sender, EventArgs e)
        {
            // The promotion writes into the discount column, so it refuses to run when that column
            // is hidden.
            if (!Form.Grid.GirdColumnIsVisible("discount"))
            {
                GraspMessageBox.Show("系统没有配置折扣，不能使用满额促销！");
                return;
            }

            // Disabling the button while the calculation runs stops a second click from starting
            // an overlapping run.
            Form.FullPromo.IsEnabled = false;
            CalcFullPromo();
            Form.FullPromo.IsEnabled = true;
        }

        internal void CalcFullPromo()
        {
            // Voucher types outside the full-promotion set return silently, with no message.
            if (!VchTypeHelper.FullPromoVchTypes(VchModel.VchType)) return;
            IHashObject reqObj = new HashObject();
            StringBuilder sbWarn = new StringBuilder();

            // 调用Save取得全部行数据用来计算满额促销
            IList gridData = Form.Grid.SaveData();
            // SaveData returns every row; an empty grid aborts with a message before any service
            // call.
            if (gridData.Count == 0)
            {
                GraspMessageBox.Show("表格无有效数据！");
                return;
            }

            string defKtypeId = Form.Ktype.Value.ObjToString();
            int i = 0;
            int ci = 0;
            for (; i < gridData.Count; i++)
            {
                var row = gridData[i] as IHashObject;
                string ptypeId = row.GetValue<string>("ptypeid", "");
                string pstutas = row.GetValue<string>("pstutas", "");

                // 假如 商品编码为空 或者 当前行已参加其他促销 则跳过本行
                if (String.IsNullOrEmpty(ptypeId) || pstutas != "" && pstutas != "满额促销")
                    continue;

                // A row without its own warehouse is grouped under the header warehouse.
                string ktypeId = row.GetValue<string>("ktypeid", "");
                if (CustomString.Empty(ktypeId))
                    ktypeId = defKtypeId;
                int unitCode = row.GetValue<int>("unit", 0);
                double qty = row.GetValue<double>("qty", 0);
                // Rows are grouped by product, warehouse and unit, for example "P1|K1|2". A
                // repeated key adds its quantity to qtysum and appends the row position, so two
                // matching rows at positions 0 and 3 give qtysum of both and "0|3".
                string keyStr = ptypeId + "|" + ktypeId + "|" + unitCode;
                if (reqObj.ContainsKey(keyStr))
                {
                    IHashObject objTemp = reqObj.GetValue<IHashObject>(keyStr);
                    objTemp["qtysum"] = objTemp.GetValue<double>("qtysum") + qty;
                    objTemp["GridListIndexString"] = objTemp.GetValue<String>("GridListIndexString") + "|" + i;
                }
                else
                {
                    IHashObject objTemp = new HashObject();
                    objTemp.Add("ptypeid", ptypeId);
                    objTemp.Add("ktypeid", ktypeId);
                    objTemp.Add("ucode", unitCode);
                    objTemp.Add("qtysum", qty);
                    objTemp.Add("totalsum", 0);
                    // ci numbers the groups 0, 1, 2… in order of first appearance; the service
                    // echoes it so that results can be matched back to groups.
                    objTemp.Add("ci", ci);
                    objTemp.Add("GridListIndexString", i);
                    reqObj.Add(keyStr, objTemp);
                    ci++;
                }
            }

            IHashObject paraObj = new HashObject();
            paraObj["btypeid"] = this.Form.Btype.Value;
            paraObj["vipcardid"] = this.Form.lblVipCardID.Value;
            paraObj["billdate"] = this.Form.BillDate.Text;
            paraObj["issalebillusable"] = 1;
            // Only the group objects are sent, together with the customer, VIP card and bill date
            // that the service uses to choose the promotion.
            paraObj["datalist"] = reqObj.Values;

            IList reObj = Service.GetOnePromoFullMulti(paraObj);

            // Each result is matched to the group with the same ci. A result without a ci defaults
            // to 0 and so matches the first group.
            foreach (IHashObject item in reObj)
            {
                foreach (IHashObject fullPromoItem in reqObj.Values)
                {
                    if (fullPromoItem.GetValue<Int32>("ci") == item.GetValue<Int32>("ci", 0))
                    {
                        fullPromoItem.Add("vchcode", item.GetValue<Int32>("vchcode", 0));
                        fullPromoItem.Add("promopattern", item.GetValue<Int32>("promopattern", 0));
                        fullPromoItem.Add("usevalue", item.GetValue<Double>("usevalue", 0));
                        fullPromoItem.Add("fullpromoprice", item.GetValue<Decimal>("fullpromoprice", 0));
                        break;
                    }
                }
            }

            int[] gridListIndex;
            foreach (HashObject item in reqObj.Values)
            {
                // The stored row positions are split back into integers that index the saved grid
                // data.
                string[] tempGridListIndex = item.GetValue<string>("GridListIndexString").Split('|');
                gridListIndex = new int[tempGridListIndex.Length];
                for (i = 0; i < tempGridListIndex.Length; i++)
                {
                    gridListIndex[i] = Convert.ToInt32(tempGridListIndex[i]);
                }

                // A non-zero vchcode means a promotion applies to the group; zero means none
                // applies, and previously promoted rows are restored below.
                if (item.GetValue<Int32>("vchcode", 0) != 0)
                {
                    // A promotion without a price cannot be applied. The 1-based row numbers are
                    // collected for the warning shown at the end.
                    if (item.GetValue<Decimal>("fullpromoprice", 0) == 0)
                    {
                        foreach (int index in gridListIndex)
                        {
                            IHashObject rowObj = gridData[index] as IHashObject;
                            sbWarn.Append("," + (rowObj.GetValue<int>("__rowIndex") + 1));
                        }
                    }
                    else
                    {
                        Int32 promopattern = item.GetValue<Int32>("promopattern", 0);
                        string discountFld = "";
                        string discountName = "";
                        // The promotion pattern decides whether the value goes into the discount
                        // column or the discount-price column, and which label the memo uses.
                        switch (promopattern)
                        {
                            case (int)FullPromoType.满足数量折扣:
                                discountFld = "discount";
                                discountName = "买满数量折扣";
                                break;
                            case (int)FullPromoType.满足特价数量特价:
                                discountFld = "discountprice";
                                discountName = "买满数量特价";
                                break;
                        }
                        double disValue = item.GetValue<Double>("usevalue", 0);
                        decimal Price = item.GetValue<Decimal>("fullpromoprice", 0);
                        Int32 promovchcode = item.GetValue<Int32>("vchcode", 0);
                        foreach (int index in gridListIndex)
                        {
                            IHashObject rowObj = gridData[index] as IHashObject;
                            // The price is set and recomputed before the discount, so the discount
                            // applies to the promotion price.
                            rowObj[ClientBillUtils.VchColConGetFeild("price", this.Form.Grid)] = Price;
                            ClientBillUtils.RowComput(rowObj, "price");

                            rowObj[discountFld] = disValue;
                            ClientBillUtils.RowComput(rowObj, discountFld);

                            // The memo records the saving as total minus discounted total: 100 and
                            // 90 give a saving of 10.
                            rowObj["vchmemo"] = string.Format("单品{0} 优惠{1}元", discountName, (rowObj.GetValue<decimal>("total", 0) - rowObj.GetValue<decimal>("discounttotal", 0)).TrimEndZero());
                            rowObj["pstutas"] = "满额促销";
                            rowObj["promovchcode"] = promovchcode;

                            // The row is marked as full-promotion with its promotion code, so a
                            // later run can update or undo it, and the changes are written back to
                            // the grid row.
                            this.Form.Grid.ModifyRowData(rowObj.GetValue<Int32>("__rowIndex"), rowObj, true);
                        }
                    }
                }
                else
                {
                    // Rows with no matching promotion return to normal pricing, using the header
                    // default discount.
                    decimal defValue = Convert.ToDecimal(Form.DefDiscount.Value);
                    foreach (int index in gridListIndex)
                    {
                        IHashObject rowObj = gridData[index] as IHashObject;
                        // Only rows this feature marked are reset; rows that belong to other
                        // promotions or none stay as they are.
                        if (rowObj.GetValue<string>("pstutas", "") == "满额促销")
                        {
                            rowObj["promovchcode"] = 0;
                            rowObj["pstutas"] = "";
                            rowObj["vchmemo"] = string.Empty;
                            rowObj["RCal"] = true;//促销取消的时候需要重新计算价格
                            // With RCal set, GetOneTrackPrice looks up the normal price again
                            // before the price and discount are recomputed.
                            GetOneTrackPrice(rowObj);
                            
                            //单价
                            ClientBillUtils.RowComput(rowObj, "price");

                            rowObj["discount"] = defValue;
                            ClientBillUtils.RowComput(rowObj, "discount");
                            this.Form.Grid.ModifyRowData(rowObj.GetValue<Int32>("__rowIndex"), rowObj, true);
                        }
                    }
                }
            }

            if (sbWarn.Length != 0)
            {
                // The leading comma is removed, so ",2,5" lists rows 2 and 5 as needing a customer
                // or preset price before they can join the promotion.
                GraspMessageBox.Show("第" + sbWarn.Remove(0, 1) + "行商品需要先设置往来单位价格或预设售价1，才能参加满额促销活动。");
            }
        }

        #endregion

    }
}
