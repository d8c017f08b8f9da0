/*
 * Loads a saved goods bill's header values into the form's controls, and runs the client-side
 * checks before the bill is sent to the server to be saved. SaveBill takes a fresh snapshot of the
 * form into _BillData and adds page and grid settings. It then runs SaveCheckBillIndex, which
 * checks the date, the number, the header fields, the cash and bank accounts and the VIP balance.
 * After that it runs SaveCheckBillDetail, which checks each row and then asks once about zero
 * prices. Any check fails by throwing, and SaveBill shows the message only when it is non-empty,
 * so an empty message cancels the save silently. When the checks pass, unique codes are collected
 * and the bill is cloned and flattened. The result goes to _BillService.SaveBill with SavedResult
 * as the callback.
 */
using System;
using SelneFen.vch;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using System.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows;

namespace CarpaClient.vch
{
    /// <summary>
    /// 商品票据用户界面基类
    /// </summary>
    public partial class GoodsBillBase : IGoodsBill
    {
        #region 公用设置方法
        /// <summary>
        /// 提取票据索引
        /// </summary>
        /// <param name="Bill">读取到的票据</param>
        /// <param name="isLoadOperationInfo">载入选择单据时，是否自动加载业务员经手人</param>
        /// <param name="isLoadSelectBill">是否是选择单据</param>
        protected virtual void LoadBill_SetBillIndex(IHashObject Bill, bool isLoadOperationInfo, bool isLoadSelectBill)
        {
            // Each value is written twice: to the visible control for display, and to the
            // DataController so that logic bound to the data sees it as well.
            _BillForm.Summary.Value = Bill.GetValue<string>("summary");
            _BillForm.DataController.SetValue("summary", Bill.GetValue<string>("summary"));

            _BillForm.Comment.Value = Bill.GetValue<string>("comment");
            _BillForm.DataController.SetValue("comment", Bill.GetValue<string>("comment"));//reloadtmp载入价格表依赖于BillData所以需要设置

            //INFO头设置
            if (((Galbenia.Windows.Controls.GamlContext)_BillForm.ServerContext).VariableExists("InfoHeadField"))
            {
                // Becomes true once any header field named Btype or BCtype2 has been processed,
                // and then stays true, so YSYF_GetBtypeYSYFTotal runs once after the loop rather
                // than once per field.
                bool isYSYFTotal = false;
                IList lstInfoField = (IList)((Galbenia.Windows.Controls.GamlContext)_BillForm.ServerContext)["InfoHeadField"];
                if (lstInfoField != null && lstInfoField.Count > 0)
                {
                    foreach (IHashObject infoField in lstInfoField)
                    {
                        // infoField must carry a "name" entry because ToString is called on it.
                        // When no control matches, ctl is null, none of the type branches apply,
                        // and only the Btype/BCtype2 flag check below still runs.
                        IControl ctl = _BillForm.FindControl(infoField["name"].ToString()) as IControl;
                        // Drop-downs and date edits are overwritten only when the bill has a
                        // non-empty value, so an empty field in the loaded bill keeps what the
                        // control already shows. Plain edit controls are always overwritten, even
                        // with null.
                        if (ctl is DropDownEdit)//单选组合框
                        {
                            if (!string.IsNullOrEmpty(Bill.GetValue<string>((ctl as EditControl).DataField)))
                                (ctl as DropDownEdit).Value = Bill.GetValue<string>((ctl as EditControl).DataField);

                        }
                        else if (ctl is DateEdit)
                        {
                            if (!string.IsNullOrEmpty(Bill.GetValue<string>((ctl as EditControl).DataField)))
                                (ctl as DateEdit).Value = Bill.GetValue<string>((ctl as EditControl).DataField);
                        }
                        else
                        {
                            // This check and the selector check below are independent ifs, so a
                            // control that matches both gets both assignments, and the selector's
                            // assignment comes last.
                            if (ctl is EditControl)
                            {
                                (ctl as EditControl).Value = Bill.GetValue<string>((ctl as EditControl).DataField);
                            }

                            // The selector's value is read from the bill under the field's
                            // configured "datafield" key, not under the control's own DataField.
                            if (ctl is XWSelectorEdit)//业务员
                            {
                                (ctl as XWSelectorEdit).Value = Bill.GetValue<string>(infoField.GetValue<string>("datafield"));

                                // When a display field is configured, the visible text comes from
                                // that bill key, and the DataController is given the value stored
                                // under the control's own DisplayField name.
                                if (infoField.ContainsKey("displayfield") && infoField["displayfield"] != null)
                                {
                                    (ctl as XWSelectorEdit).Text = Bill.GetValue<string>(infoField.GetValue<string>("displayfield"));
                                    _BillForm.DataController.SetValue((ctl as XWSelectorEdit).DisplayField, Bill.GetValue<string>((ctl as XWSelectorEdit).DisplayField));

                                }

                                if (isLoadOperationInfo)
                                {
                                    XWSelectorEdit sctl = ctl as XWSelectorEdit;
                                    // Only the BCtype and BCtype2 selectors trigger the operator
                                    // load. BCtype is skipped while BCtype2 is visible. For
                                    // example, if both are visible, BCtype fails the second clause
                                    // and only BCtype2 loads.
                                    if ((sctl.Name == "BCtype" || sctl.Name == "BCtype2")
                                         && (sctl.Name != "BCtype" || !_BillForm.BCtype2.IsVisible))
                                    {
                                        if (_BillForm.BarterType.IsVisible)
                                        {
                                            // Bill type "24" is passed on as "-1"; every other
                                            // bill type is passed on unchanged.
                                            LoadOperationInfos(sctl, _VchType == "24" ? "-1" : _VchType,"", false);
                                        }

                                    }
                                }

                            }

                            if (isYSYFTotal || infoField.GetValue<string>("name", "") == "Btype" || infoField.GetValue<string>("name", "") == "BCtype2") isYSYFTotal = true;
                        }
                    }
                }
                if (isYSYFTotal)
                    YSYF_GetBtypeYSYFTotal();
            }


            //INFO菜单设置
            if (((Galbenia.Windows.Controls.GamlContext)_BillForm.ServerContext).VariableExists("InfoMenuField"))
            {
                // Follows the same pattern as the header section, except that there is no
                // date-edit branch, selectors only get their display text set, and no balance
                // total is triggered.
                IList lstInfoField = (IList)((Galbenia.Windows.Controls.GamlContext)_BillForm.ServerContext)["InfoMenuField"];
                if (lstInfoField != null && lstInfoField.Count > 0)
                {
                    foreach (IHashObject infoField in lstInfoField)
                    {
                        IControl ctl = _BillForm.FindControl(infoField["name"].ToString()) as IControl;
                        if (ctl is DropDownEdit)//单选组合框
                        {
                            if (!string.IsNullOrEmpty(Bill.GetValue<string>((ctl as EditControl).DataField)))
                                (ctl as DropDownEdit).Value = Bill.GetValue<string>((ctl as EditControl).DataField);

                        }
                        else
                        {
                            if (ctl is EditControl)
                            {
                                (ctl as EditControl).Value = Bill.GetValue<string>((ctl as EditControl).DataField);
                            }

                            if (ctl is XWSelectorEdit)//选择框
                            {
                                if (infoField.ContainsKey("displayfield") && infoField["displayfield"] != null)
                                {
                                    (ctl as XWSelectorEdit).Text = Bill.GetValue<string>(infoField.GetValue<string>("displayfield"));
                                    _BillForm.DataController.SetValue((ctl as XWSelectorEdit).DisplayField, Bill.GetValue<string>((ctl as XWSelectorEdit).DisplayField));

                                }

                            }


                        }

                    }
                }

            }
        }
        #endregion
        #region 公用的单据保存校验操作方法
        /// <summary>
        /// 保存单据
        /// </summary>
        /// <param name="strTag">保存类型</param>
        public virtual void SaveBill(string strTag)
        {

            //先判断当前是否有值改变事件中,如果值改变事件没完成,保存可能会出现数据未及时提交的情况
            if (GridChangingNoEnd_OnCheck())
            {
                // Stops before the form is snapshotted, so _BillData keeps whatever it held from
                // before.
                UIUtils.CheckAlert(true, "当前有单元格正处于值改变中，请完成单元格数据录入后继续！");
                return;
            }

            // _BillData is replaced on every save attempt. Every later check reads and extends
            // this snapshot, not the controls.
            _BillData = _BillForm.SaveData();

            _BillData["pageparams"] = _BillForm.PageParams;
            _BillData["gridmode"] = _BillForm.Grid.DisplayMode;

            //通过扫描全部通过的开关传到服务器端
            _BillData["PassAll"] = (_BillForm.PageParams.ContainsKey("PassAll") && _BillForm.PageParams["PassAll"] != null) ? _BillForm.PageParams["PassAll"] : 0;

            // The save type is read again later: the zero-price confirmation only runs when it
            // equals "1".
            _BillData["savetag"] = strTag;

            _BillData["checkclientnumber"] = this.checkclientnumber;

            _BillData["UseDoubleUnit"] = _BillForm.Grid.UseDoubleUnitColumn;

            // The index check must run first because it reloads _lstDetailFormula, which the row
            // formula check reads. The first exception from either check stops the save.
            try
            {
                //检查票据索引是否合法
                SaveCheckBillIndex();
                //检查票据明细是否合法
                SaveCheckBillDetail();
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                    UIUtils.CheckAlert(true, ex.Message);
                // An exception with an empty message, such as the one thrown when the user
                // declines the zero-price confirmation, ends the save without any alert.
                return;
            }

            //获取并核查唯一码明细
            SaveCheckUniqueCode();

            // The server receives the flattened copy, while _BillData keeps the grid's nested
            // colour/size layout.
            IHashObject bill = SaveCheckBill_ConvertUnit_DoubleToSingle();


            _BillService.AutoDisableOwningForm = true;
            _BillService.SaveBill(bill, this.SavedResult);
        }
        /// <summary>
        /// 检查票据索引
        /// </summary>
        public virtual void SaveCheckBillIndex()
        {
            //取得从服务器端下载的票据明细的校验公式
            _lstDetailFormula = VchUtils_VchSet.CheckVch_DetailFormula(_VchType);

            //总数量
            _BillData["qty"] =
                (_BillForm.Grid.DisplayMode != DressDisplayMode.Master) ? (_BillForm.Grid.Columns["qty"].SummaryValue ?? 0) : (_BillForm.Grid.Columns["qtySelect"].SummaryValue ?? 0);
            //总金额
            _BillData["total"] = _BillForm.Grid.Columns[_BillIndexTotalFieldName].SummaryValue ?? 0;
            //核查日期是否合法
            try
            {
                // On failure the offending control gets focus, and only the message is rethrown
                // for SaveBill to show.
                VchUtils_BillCheck.CheckDate(_BillData);
            }
            catch (Exception ex)
            {
                _BillForm.BillDate.Focus(true);
                throw new Exception(ex.Message);
            }
            //核查票据号是否合法
            try
            {
                VchUtils_BillCheck.CheckNumber(_BillData);
            }
            catch (Exception ex)
            {
                _BillForm.Number.Focus(true);
                throw new Exception(ex.Message);
            }
            //核查INFO头字段是否合法
            IList lstInfoHeadField = (IList)((Galbenia.Windows.Controls.GamlContext)_BillForm.ServerContext)["InfoHeadField"];
            // Fields are checked in order. The first failing field gets focus if it is an enabled
            // EditBase, and the checks stop there.
            foreach (IHashObject info in lstInfoHeadField)
            {
                try
                {
                    VchUtils_BillCheck.CheckInfoHeadField(_BillData, info);
                }
                catch (Exception ex)
                {
                    var objError = _BillForm.FindControl(info.GetValue<string>("name"));
                    if (objError != null && objError is EditBase && (objError as EditBase).IsEnabled)
                    {
                        (objError as EditBase).Focus(true);
                    }
                    throw new Exception(ex.Message);
                }
            }



            #region 检查各自金额的时候需要录入相关信息

            if (((Galbenia.Windows.Controls.GamlContext)_BillForm.ServerContext).VariableExists("InfoMenuField"))
            {
                IList lstInfoMenuField = (IList)((Galbenia.Windows.Controls.GamlContext)_BillForm.ServerContext)["InfoMenuField"];
                if (lstInfoMenuField != null && lstInfoMenuField.Count > 0)
                {

                    // A cash account must be chosen only when the cash total is above zero and
                    // Cash is one of the menu fields. For example, with a cash total of 50 and no
                    // account, Cash gets focus and the save stops. Zero or negative totals skip
                    // the check.
                    decimal curValue = _BillData.GetValue<decimal>(_BillForm.CashTotal.DataField, 0);
                    //发生现金
                    int xj = VchUtils_Data.GetListIndex(lstInfoMenuField, "name", "Cash");
                    if (curValue > 0 && xj >= 0)
                    {

                        if (string.IsNullOrEmpty(_BillData.GetValue<string>(_BillForm.Cash.DataField, "")))
                        {
                            _BillForm.Cash.Focus(true);
                            throw new Exception(string.Format("请选择『{0}』后继续！", VchUtils_BillCheck.GetControlLabel(_BillForm.Cash.Label, true)));
                        }
                    }

                    // The same rule applies to bank payments: a positive bank total requires a
                    // bank account whenever the Bank menu field exists.
                    curValue = _BillData.GetValue<decimal>(_BillForm.BankTotal.DataField, 0);
                    //发生银行
                    int yh = VchUtils_Data.GetListIndex(lstInfoMenuField, "name", "Bank");
                    if (curValue > 0 && yh >= 0)
                    {

                        if (string.IsNullOrEmpty(_BillData.GetValue<string>(_BillForm.Bank.DataField, "")))
                        {
                            _BillForm.Bank.Focus(true);
                            throw new Exception(string.Format("请选择『{0}』后继续！", VchUtils_BillCheck.GetControlLabel(_BillForm.Bank.Label, true)));
                        }
                    }
                }
            }
            #endregion
            // Applies only to bill types that need a VIP and only when a card is set (vipcardid >
            // 0). Except for type "45", the stored-value payment may not exceed the balance. For
            // example, paying 120 from a balance of 100 throws.
            if (VchUtils_VchSet.CheckVch_IsNeedVip(Convert.ToInt32(_VchType)) && _BillData.GetValue<int>("vipcardid", 0) > 0)
            {
                if (_VchType != "45" && _BillData.GetValue<decimal>("vippaytotal") > _BillData.GetValue<decimal>("vipbalance"))
                    throw new Exception("VIP储值支付金额不能大于储值余额！");
            }
        }
        /// <summary>
        /// 检查票据明细
        /// </summary>
        public virtual void SaveCheckBillDetail()
        {
            //核查票据明细
            IList lstDetail = (IList)_BillData["details"];
            // A bill with no detail rows cannot be saved.
            if (lstDetail.Count == 0)
                throw new Exception("没有明细记录！");

            foreach (IHashObject RowData in lstDetail)
            {
                // The first row that fails stops the save, and later rows are not checked.
                SaveCheckBillDetailRow(RowData, _BillForm.Grid);
            }

            #region 检查单价为固定条件的记录是否已经全部保存

            // The zero-price confirmation runs only after every row has passed its checks.
            SaveCheckBillDetail_ZeroPriceAsk(lstDetail);
            #endregion
        }
        /// <summary>
        /// 检查票据中唯一码是否合法 
        /// </summary>
        public virtual void SaveCheckUniqueCode()
        {
            // Both the unique-code checkbox and the grid's unique-code mode must be on. Otherwise
            // UniqueList is left unset.
            if (!_BillForm.CbUnique.IsVisible) return;
            if (!_BillForm.Grid.UseUniqueCode) return;
            List<IHashObject> lstUCode = new List<IHashObject>();
            for (int rowIndex = 0; rowIndex < _BillForm.Grid.RecordCount; rowIndex++)
            {
                var rowData = _BillForm.Grid.GetRowData(rowIndex);
                // Each entry describes one colour/size cell with its list of codes. Empty code
                // strings are skipped. Each remaining code becomes one record carrying the row's
                // product typeid and the cell's colorid and sizeid.
                var lstUniqueCol = _BillForm.Grid.GetUniqueCodes(rowData);
                if (lstUniqueCol == null || lstUniqueCol.Count == 0)
                    continue;
                foreach (IHashObject objUnique in lstUniqueCol)
                {
                    IList lstUCodes = objUnique.GetValue<IList>("uniquecode");
                    if (lstUCodes == null || lstUCodes.Count == 0)
                        continue;
                    foreach (string strUCode in lstUCodes)
                    {
                        if (string.IsNullOrEmpty(strUCode))
                            continue;
                        IHashObject objUCodeDetail = new HashObject();
                        objUCodeDetail["ptypeid"] = rowData.GetValue<string>("typeid");
                        objUCodeDetail["colorid"] = objUnique.GetValue<int>("colorid");
                        objUCodeDetail["sizeid"] = objUnique.GetValue<int>("sizeid");
                        objUCodeDetail["code"] = strUCode;
                        lstUCode.Add(objUCodeDetail);
                    }
                }
            }
            // When no codes were found, the key is left unset rather than set to an empty list.
            if (lstUCode.Count > 0)
                _BillData["UniqueList"] = lstUCode;

        }
        /// <summary>
        /// 检查单据明细中商品金额存在零值询问单据
        /// </summary>
        /// <param name="lstDetail">明细集合</param>
        public virtual void SaveCheckBillDetail_ZeroPriceAsk(IList lstDetail)
        {
            // Delegates to the two-argument overload, passing "当前单据" as the prefix.
            SaveCheckBillDetail_ZeroPriceAsk(lstDetail, "当前单据");
        }

        /// <summary>
        /// 检查单据明细中商品金额存在零值询问单据,现有所有单据的单价均为零询问一次
        /// </summary>
        /// <param name="lstDetail">明细集合</param>
        /// <param name="strMessagePre">询问前的修饰语</param>
        public virtual void SaveCheckBillDetail_ZeroPriceAsk(IList lstDetail, string strMessagePre)
        {
            // isAlerted limits the prompt to at most one per call. For example, three zero-price
            // rows produce a single confirmation. Rows are checked only when the bill type enables
            // the zero-price check and the save type is "1".
            bool isAlerted = false;
            foreach (IHashObject RowData in lstDetail)
            {
                if (VchUtils_VchSet.CheckVch_PriceIsZero(_VchType) && _BillData.GetValue<string>("savetag") == "1")
                {
                    string txt = VchUtils_VchSet.GetCheckVch_PriceIsZero_DataField(_VchType);
                    if (RowData.GetValue<decimal>(txt, 0) == 0)
                    {

                        if (!isAlerted)
                        {
                            isAlerted = true;
                            if (!UIUtils.Confirm("存在单价为0的记录，确定将继续，取消则返回修改。"))
                            {
                                // Declining throws an empty message, which SaveBill treats as a
                                // silent cancel.
                                throw new Exception("");
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 票据明细，逐行的数据改变验证
        /// </summary>
        /// <param name="RowData"></param>
        /// <param name="CurGrid"></param>
        public virtual void SaveCheckBillDetailRow(IHashObject RowData, Controls.DressGrid CurGrid)
        {
            // The first size entry of the first colour entry carries __rowIndex. This is the
            // 1-based row number used in messages and in focusing. The row must have at least one
            // colour entry, and that entry at least one size entry.
            var color = (RowData.GetValue<IList>("_detailQty")[0] as IHashObject);  //颜色
            var size = ( color.GetValue<IList>("_detailQty")[0] as IHashObject);  //尺码
            int rowIndex = size.GetValue<int>("__rowIndex");                  //行数

            // The product's full name is required. A row without it is treated as an invalid
            // product.
            string qty = RowData.GetValue<string>("fullname");
            //检查商品名称是否为空
            if (string.IsNullOrEmpty(qty))
            {
                SaveCheckBillDetailRow_SetGridRowColFocus(CurGrid, rowIndex, "fullname");
                throw new Exception(string.Format("第{0}行，商品名称为空，为无效商品！", rowIndex));
            }

            
            // Bill types listed by CheckVch_NotNeedCheckQtyTotalDir skip this check. Type 100
            // compares against salemoney; other types compare against tax_total. For example, a
            // quantity of -2 with an amount of 30 throws. A zero on either side passes.
            if (!VchUtils_VchSet.CheckVch_NotNeedCheckQtyTotalDir(Convert.ToInt32(_VchType))
                )
            {
                decimal theQty = RowData.GetValue<decimal>("qty");
                decimal theTotal = Convert.ToInt32(_VchType) == 100 ? RowData.GetValue<decimal>("salemoney", 0) : RowData.GetValue<decimal>("tax_total", 0);
                //数量与金额须同方向
                if (theQty < 0 && theTotal > 0 || theQty > 0 && theTotal < 0)
                {
                    SaveCheckBillDetailRow_SetGridRowColFocus(CurGrid, rowIndex, "fullname");
                    throw new Exception("单据数量与金额方向不一致！");
                }
            }

            // Runs in a fixed order: formulas first, then the sum-versus-detail check (only when
            // the bill is not a draft), then the zero-amount check, and finally the operator
            // check.
            SaveCheckBillDetailRow_CheckFormula(RowData, CurGrid);

            //保存时才需要进行总量表的色码尺寸检查
            if (_BillData.GetValue<int>("draft", 0) == 0)
                SaveCheckBillDetailRow_CheckSumAndDetail(RowData, CurGrid);

            //为零检查
            SaveCheckBillDetailRow_CheckTotalZero(RowData, rowIndex);

            // When the header has an operator (opid other than "0"), every row must have one too,
            // except on bill types 251 and 252. A missing opid counts as "0".
            if (_BillData.GetValue<string>("opid", "0") != "0" && RowData.GetValue<string>("opid", "0") == "0")
                if (_VchType !="251" && _VchType !="252")
                    throw new Exception(string.Format("第{0}行，{1}不能为空！", rowIndex, CurGrid.Columns["opid"].Caption));
        }

        /// <summary>
        /// 检查行数据，成交金额数量的合理性
        /// </summary>
        /// <param name="RowData"></param>
        /// <param name="RowIdx"></param>
        protected virtual void SaveCheckBillDetailRow_CheckTotalZero(IHashObject RowData, int RowIdx)
        {
            //成交金额为零而数量、单价、折后单价均不为零时视为异常
            if (RowData.GetValue<decimal>("bargaintotal") == 0 && RowData.GetValue<decimal>("convert") == 0
                && RowData.GetValue<decimal>("qty") != 0 && RowData.GetValue<decimal>("price") != 0 && RowData.GetValue<decimal>("discountprice") != 0)
            {
                throw new Exception(string.Format("第{0}行，成交金额为零且数量、单价、金额关系异常，请检查是否是因为小数收位导致，并调整录入小数位数！", RowIdx));
            }
        }

        /// <summary>
        /// 检查总量和明细总量一致性
        /// </summary>
        /// <param name="RowData"></param>
        /// <param name="CurGrid"></param>
        protected virtual void SaveCheckBillDetailRow_CheckSumAndDetail(IHashObject RowData, Controls.DressGrid CurGrid)
        {

            var color = (RowData.GetValue<IList>("_detailQty")[0] as IHashObject); //颜色
            var size = (color.GetValue<IList>("_detailQty")[0] as IHashObject);    //尺码
            int rowIndex = size.GetValue<int>("__rowIndex");                 //行数

            // Each of these seven fields is summed over every colour/size cell and compared with
            // the row's own value. For example, a row qty of 10 with cells of 4 and 5 gives 9,
            // which is not 10, so it throws. Missing values count as 0, and the comparison is
            // exact, with no rounding tolerance.
            string[] fieldarray = "qty,total,discounttotal,taxtotal,tax_total,bargaintotal,convert".Split(new char[] { ',' });  //检查汇总和明细值的字段
            decimal[] vals = new decimal[fieldarray.Length];
            for (int i = 0; i < fieldarray.Length; i++)
                vals[i] = 0;

            var lstDetailQty = RowData.GetValue<IList>("_detailQty");
            foreach (IHashObject colorDetail in lstDetailQty)
            {
                IList lstDetailSize = colorDetail.GetValue<IList>("_detailQty");
                foreach ( IHashObject sizeDetail in lstDetailSize)
                {
                    for (int i = 0; i < fieldarray.Length; i++)
                    {
                        vals[i] += sizeDetail.GetValue<decimal>(fieldarray[i], 0);
                    }
                }
            }


            for (int i = 0; i < fieldarray.Length; i++)
            {
                // The first field that does not match is reported by its column caption. Unlike
                // the other checks, this one does not move grid focus.
                if (RowData.GetValue<decimal>(fieldarray[i], 0) != vals[i])
                {
                    throw new Exception(string.Format("第{0}行，『{1}』列的总量和明细之和不等！", rowIndex, CurGrid.Columns[fieldarray[i]].Caption));
                }
            }
        }
        /// <summary>
        /// 检查行数据，造型公式是否校验成功
        /// </summary>
        /// <param name="RowData"></param>
        /// <param name="CurGrid"></param>
        protected virtual void SaveCheckBillDetailRow_CheckFormula(IHashObject RowData, Controls.DressGrid CurGrid)
        {
            var color = (RowData.GetValue<IList>("_detailQty")[0] as IHashObject); //颜色
            var size = (color.GetValue<IList>("_detailQty")[0] as IHashObject);    //尺码
            int rowIndex = size.GetValue<int>("__rowIndex");                 //行数


            string strCaption = RowData.GetValue<string>("fullname");
            IHashObject objFormula = new HashObject();
            int listIndex = 0;
            // Formulas with cs = 1 apply to every colour/size cell. All others apply to the whole
            // row. The loop starts at -1 so the search begins at index 0, and each later search
            // starts just after the last match, which visits every cs = 1 formula once per cell.
            if (VchUtils_Data.GetListIndex(_lstDetailFormula, "cs", 1) >= 0)
            {
                var lstDetailQty = RowData.GetValue<IList>("_detailQty");
                foreach (IHashObject colorDetail in lstDetailQty)
                {
                    IList lstDetailSize = colorDetail.GetValue<IList>("_detailQty");
                    foreach (IHashObject sizeDetail in lstDetailSize)
                    {
                        listIndex = -1;
                        while ((listIndex = VchUtils_Data.GetListIndex(_lstDetailFormula, "cs", 1, listIndex + 1)) >= 0)
                        {
                            objFormula = _lstDetailFormula[listIndex] as IHashObject;
                            if (!SaveCheckBillDetailRow_CheckDataField(sizeDetail, objFormula))
                            {
                                SaveCheckBillDetailRow_SetGridRowColFocus(CurGrid, rowIndex, "fullname");
                                string strFieldName = GetGridFieldDisName(objFormula.GetValue<string>("datafield"));
                                // Reports the failing cell's own __rowIndex, which can differ from
                                // the row's first-cell index.
                                throw new Exception(string.Format("第{4}行，商品『{0}』中，颜色尺码明细『{1}』应该{2}{3}！",
                                    strCaption, strFieldName, objFormula.GetValue<string>("oper"), objFormula.GetValue<string>("value"),sizeDetail.GetValue<int>("__rowIndex")));
                            }
                        }
                    }
                }
            }


            // The second pass checks the row-level formulas and skips the cell formulas. On
            // failure, focus moves to the column named by the formula's datafield instead of
            // fullname.
            for (listIndex = 0; listIndex < _lstDetailFormula.Count; listIndex++)
            {
                objFormula = _lstDetailFormula[listIndex] as IHashObject;
                if (objFormula.GetValue<int>("cs") == 1)
                    continue;
                if (!SaveCheckBillDetailRow_CheckDataField(RowData, objFormula))
                {
                    SaveCheckBillDetailRow_SetGridRowColFocus(CurGrid, rowIndex, objFormula.GetValue<string>("datafield"));
                    string strFieldName = GetGridFieldDisName(objFormula.GetValue<string>("datafield"));
                    throw new Exception(string.Format("第{4}行，商品『{0}』中，『{1}』应该{2}{3}！",
                        strCaption, strFieldName, objFormula.GetValue<string>("oper"), objFormula.GetValue<string>("value"),rowIndex));
                }
            }
        }


        #endregion
        /// <summary>
        /// 设置表格的当前行和对应列的焦点（某行字段未通过检查后需用到此方法）
        /// </summary>
        /// <param name="CurGrid"></param>
        /// <param name="RowNo"></param>
        /// <param name="ColumnDataField"></param>
        protected virtual void SaveCheckBillDetailRow_SetGridRowColFocus(Controls.DressGrid CurGrid, int RowNo, string ColumnDataField)
        {
            // RowNo is 1-based, so it is converted to the grid's 0-based index. The column is
            // focused only when the grid is editable, a field name is given, and the column
            // exists.
            CurGrid.SelectedRowIndex = RowNo - 1;
            if (!CurGrid.IsReadOnly && !string.IsNullOrEmpty(ColumnDataField))
                if (CurGrid.Columns[ColumnDataField] != null) CurGrid.Columns[ColumnDataField].Focus();
        }

        /// <summary>
        /// 公式触发检查
        /// </summary>
        /// <param name="objData">检查数据</param>
        /// <param name="objFormula">公式</param>
        /// <returns>公式触发检查结果</returns>
        protected virtual bool SaveCheckBillDetailRow_CheckDataField(IHashObject objData, IHashObject objFormula)
        {
            // Compares the value stored under the formula's datafield with the formula's value,
            // both as decimals. For example, oper ">" with value 0 and a stored qty of 0 returns
            // false, so the check fails. Any unrecognised operator returns true, so it never
            // blocks the save.
            switch (objFormula.GetValue<string>("oper"))
            {
                case ">":
                    return (objData.GetValue<decimal>(objFormula.GetValue<string>("datafield")) > objFormula.GetValue<decimal>("value"));
                case ">=":
                    return (objData.GetValue<decimal>(objFormula.GetValue<string>("datafield")) >= objFormula.GetValue<decimal>("value"));
                case "=":
                    return (objData.GetValue<decimal>(objFormula.GetValue<string>("datafield")) == objFormula.GetValue<decimal>("value"));
                case "<=":
                    return (objData.GetValue<decimal>(objFormula.GetValue<string>("datafield")) <= objFormula.GetValue<decimal>("value"));
                case "<":
                    return (objData.GetValue<decimal>(objFormula.GetValue<string>("datafield")) < objFormula.GetValue<decimal>("value"));
                case "<>":
                    return (objData.GetValue<decimal>(objFormula.GetValue<string>("datafield")) != objFormula.GetValue<decimal>("value"));
                default:
                    break;
            }
            return true;
        }


        /// <summary>
        /// 转换数据数格式,从DressGrid中中的二维表转换到以前的一维表结构，供服务器保存使用
        /// </summary>
        /// <returns></returns>
        protected virtual IHashObject SaveCheckBill_ConvertUnit_DoubleToSingle()
        {
            // Works on a clone so that _BillData keeps the nested grid structure.
            var bill = _BillData.Clone(true);
            decimal qtyTotal = Convert.ToDecimal(bill["qty"]);
            // The helper returns the flattened detail list and, through the out parameter, the
            // total quantity, which replaces the earlier qty value on the copy.
            bill["details"] = SaveCheckBill_ConvertUnit_DoubleToSingleEx(bill, (IList)bill["details"], _BillForm.Grid, out qtyTotal);
            bill["qty"] = qtyTotal;

            return bill;
        }
    }
}
