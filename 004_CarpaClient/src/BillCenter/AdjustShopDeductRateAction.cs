/*
 * Adjusts deduction and tax rates on consignment-counter bills. After a supplier (Btype) and a
 * date range are chosen, a query loads a header grid (Grid) and a detail grid (Grid2) with the
 * same parameters. Rate changes, either in bulk from the MarketDiscount/TaxRate buttons or per
 * cell, recompute the detail amounts. Each change is added as a difference to the header row with
 * the same vchcode. _IsChanged records unsaved edits: recalculation sets it, a query or a
 * successful save clears it, and OnSave refuses to run while it is false.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.BillCenter.Proxy;
using CarpaClient.Base;

namespace CarpaClient.BillCenter
{
    /// <summary>
    /// 联营专柜抽成税率调整
    /// </summary>
    public class AdjustShopDeductRateAction : PageAction<AdjustShopDeductRateForm, AdjustShopDeductRateServiceProxy>
    {
        /// <summary>
        /// Set by OnTaxRateChanged and OnMarketDiscountChanged, cleared by OnQuery and by a
        /// successful save, and checked in OnSave.
        /// </summary>
        private bool _IsChanged = false;

        public override void Initialize()
        {
            base.Initialize();
        }

        #region GamlForm

        /// <summary>
        /// Restricts the BCtype selector to branches that have a branch whose id starts with the
        /// row's branchid and whose btypeid is the chosen supplier. Single quotes are doubled
        /// before the id goes into the SQL text, so O'Neil becomes O''Neil. An empty supplier gives
        /// an empty condition.
        /// </summary>
        internal void OnBtypeChange(object sender, EventArgs e)
        {
            string strAdd = "";
            string _btypeId = Form.Btype.Value != null ? Form.Btype.Value.ToString() : "";
            if (!string.IsNullOrEmpty(_btypeId))
                strAdd = string.Format(" And exists(select 1 from branch b1 where b1.branchid like a.branchid+'%' and b1.btypeid='{0}') ", Form.Btype.Value.ToString().Replace("'", "''"));

            SelectorUtils.SetSelectorSqlForWhere(Form.BCtype,strAdd);

            //切换代销供应商  促销员进行置空操作
            if (_OldBtypeId != _btypeId)
            {
                // Only runs when the supplier really changed since the last call. Both the control
                // and its bound data and display fields are emptied, then the new id is
                // remembered.
                Form.BCtype.Value = null;
                Form.BCtype.Text = null;
                
                Form.DataController.SetValue(Form.BCtype.DataField, null);
                Form.DataController.SetValue(Form.BCtype.DisplayField, null);
                
                _OldBtypeId = _btypeId;
            }
        }

        internal void OnQuery(object sender, EventArgs e)
        {
            // The form's saved data is used both as the validation input and as the parameters for
            // the two grid refreshes.
            var _qObj = Form.SaveData();
            if (!CheckQueryParams(_qObj))
                return;

            Form.Grid.Pager.Refresh(_qObj);
            Form.Grid2.Pager.Refresh(_qObj);

            #region 置位
            _IsChanged = false;
            #endregion
        }

        /// <summary>
        /// Checks run in this order: start date present, end date present, start not after end,
        /// supplier present. Each one goes to UIUtils.CheckAlert with its message, and a true
        /// result stops the query. A missing supplier also moves focus to the Btype selector.
        /// </summary>
        private bool CheckQueryParams(IHashObject Params)
        {
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(Params.GetValue<string>("begindate")), "请正确设置开始日期！"))
                return false;
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(Params.GetValue<string>("enddate")), "请正确设置结束日期！"))
                return false;
            if (UIUtils.CheckAlert(Convert.ToDateTime(Params.GetValue<string>("begindate")) > Convert.ToDateTime(Params.GetValue<string>("enddate")), "开始日期不能大于结束日期！"))
                return false;
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(Params.GetValue<string>("btypeid")), "必须选择一个代销单位！"))
            {
                Form.Btype.Focus(true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the bill for the selected header row by its vchtype and vchcode. Nothing happens
        /// when no row is selected.
        /// </summary>
        internal void OnBillShow(object sender, EventArgs e)
        {
            var _RowData = this.Form.Grid.SelectedRowData;
            if (_RowData == null)
                return;
            VchUtils_OperateBill.ShowBill(_RowData.GetValue<int>("vchtype"), _RowData.GetValue<int>("vchcode"));

        }

        internal void OnSave(object sender, EventArgs e)
        {
            // Saving needs rows in both grids and at least one recalculation since the last query
            // or save.
            if (Form.Grid.RecordCount == 0 || Form.Grid2.RecordCount == 0)
                return;

            if (UIUtils.CheckAlert(!_IsChanged, "当前未改变数据，不能进行保存操作！"))
                return;

            var _obj = new HashObject();
            _obj["idx"] = Form.Grid.SaveData();
            _obj["detail"] = Form.Grid2.SaveData();
            // Both grids' data is sent as "idx" and "detail". A non-zero returndata shows the
            // server's returnmessage. Zero shows a success notice and clears _IsChanged.
            this.Service.Save(_obj,
                (objReturn) =>
                {
                    if (UIUtils.CheckAlert(objReturn.GetValue<int>("returndata") != 0, objReturn.GetValue<string>("returnmessage")))
                        return;

                    if (UIUtils.CheckAlert(objReturn.GetValue<int>("returndata") == 0, "保存成功！"))
                        _IsChanged = false;
                });
        }

        internal void OnMarketDiscountClick(object sender, EventArgs e)
        {
            // A missing or blank value becomes 0, which passes the 0–100 range check and is
            // applied to every row. A non-numeric value makes Convert.ToDecimal throw.
            decimal _Dis = Form.MarketDiscount. Value != null
                && !string.IsNullOrEmpty(Form.MarketDiscount.Value.ToString()) ?
                   Convert.ToDecimal(Form.MarketDiscount.Value.ToString()) : 0;
            if (UIUtils.CheckAlert(_Dis < 0 || _Dis > 100, "确认抽成率有效范围 0--100 ！"))
                return;

            IList lstIdx = Form.Grid.SaveData();
            IList lstDetail = Form.Grid2.SaveData();
            if (Form.Grid2.RecordCount == 0||lstDetail==null||lstDetail.Count==0)
                return;

            
            // Null or empty rows are skipped when the new rate is stamped.
            foreach (IHashObject _obj in lstDetail)
            {
                if (_obj == null || _obj.Count == 0)
                    continue;

                _obj["marketdiscount1"] = _Dis;
            }

            // Each detail row is then recomputed in place, which also adjusts the header list.
            // Both grids are refreshed from the edited lists afterwards.
            for (int i = 0; i < lstDetail.Count; i++)
                OnMarketDiscountChanged(i, lstDetail, lstIdx);

            Form.Grid.Refresh(lstIdx);
            Form.Grid2.Refresh(lstDetail);
        }

        internal void OnTaxRateClick(object sender, EventArgs e)
        {
            decimal _Tax = Form.TaxRate.Value != null
                && !string.IsNullOrEmpty(Form.TaxRate.Value.ToString()) ?
                   Convert.ToDecimal(Form.TaxRate.Value.ToString()) : 0;
            if (UIUtils.CheckAlert(_Tax < 0 || _Tax > 100, "确认税率有效范围 0--100 ！"))
                return;

            IList lstIdx = Form.Grid.SaveData();
            IList lstDetail = Form.Grid2.SaveData();
            if (Form.Grid2.RecordCount == 0 || lstDetail == null || lstDetail.Count == 0)
                return;


            foreach (IHashObject _obj in lstDetail)
            {
                if (_obj == null || _obj.Count == 0)
                    continue;

                _obj["taxrate"] = _Tax;
            }

            // Unlike the discount button, this loop recomputes only non-empty rows.
            for (int i = 0; i < lstDetail.Count; i++)
                if (lstDetail[i] is IHashObject && ((IHashObject)lstDetail[i]).Count > 0)
                    OnTaxRateChanged(i, lstDetail, lstIdx);

            Form.Grid.Refresh(lstIdx);
            Form.Grid2.Refresh(lstDetail);
        }

        /// <summary>
        /// Tax is taken out of a tax-inclusive base (bargaintotal minus marketdiscounttotal1). For
        /// example, with a base of 1100 − 100 = 1000 and a rate of 13: 1000 / 113 × 100 ≈ 884.96,
        /// and × 13 / 100 ≈ 115.04. That result is rounded to AppUtils.Pub_Total places. Only the
        /// difference from the old taxtotal is added to the header row with the same vchcode, so
        /// header totals follow without re-summing the details.
        /// </summary>
        private void OnTaxRateChanged(int Idx, IList lstDetail, IList lstIdx)
        {
            var _RdObj = lstDetail[Idx] as IHashObject;
            decimal _OldTaxTotal = _RdObj.GetValue<decimal>("taxtotal");

            decimal _TaxTotal = _RdObj.GetValue<decimal>("bargaintotal") - _RdObj.GetValue<decimal>("marketdiscounttotal1");
            decimal _TaxRate = _RdObj.GetValue<decimal>("taxrate");
            _TaxTotal = _TaxTotal / (_TaxRate + 100) * 100;
            _TaxTotal = _TaxTotal * _TaxRate / 100;
            _TaxTotal = NumberUtils.Round(_TaxTotal,AppUtils.Pub_Total);
            _RdObj["taxtotal"] = _TaxTotal;

            int _VchCode = _RdObj.GetValue<int>("vchcode");
            int _LstIdxIndex = VchUtils_Data.GetListIndex(lstIdx, "vchcode", _VchCode);
            var _IdxObj = lstIdx[_LstIdxIndex] as IHashObject;
            _IdxObj["taxtotal"] = _IdxObj.GetValue<decimal>("taxtotal") + _TaxTotal - _OldTaxTotal;

            _IsChanged = true;
        }

        private void OnMarketDiscountChanged(int Idx, IList lstDetail, IList lstIdx)
        {
            #region 当期该商品没有销售  保证商品金额为零 联营抽成金额为零
            // Rows with a zero price are left as they are, so amounts stay zero when the item had
            // no sales in the period, and this path does not set _IsChanged.
            var _RdObj = lstDetail[Idx] as IHashObject;
                if(_RdObj.GetValue<decimal>("price")==0)
                return;
            #endregion

            decimal _OldMarket = _RdObj.GetValue<decimal>("marketdiscounttotal1");

            // For example, bargaintotal 200 and marketdiscount1 15 give a deduction of 30 and a
            // recieve of 170. The header row's atypetotal and deducttotal each move by the
            // difference from their old values.
            decimal _Market = NumberUtils.Round(_RdObj.GetValue<decimal>("bargaintotal") * _RdObj.GetValue<decimal>("marketdiscount1") / 100, AppUtils.Pub_Total);
            _RdObj["marketdiscounttotal1"] = _Market;
            
            decimal _OldRecieve = _RdObj.GetValue<decimal>("recieve");
            decimal _Recieve = _RdObj.GetValue<decimal>("bargaintotal") - _Market;
            _RdObj["recieve"] = _Recieve;

            int _VchCode = _RdObj.GetValue<int>("vchcode");
            int _LstIdxIndex = VchUtils_Data.GetListIndex(lstIdx, "vchcode", _VchCode);
            var _IdxObj = lstIdx[_LstIdxIndex] as IHashObject;
            _IdxObj["atypetotal"] = _IdxObj.GetValue<decimal>("atypetotal") + _Recieve - _OldRecieve;
            _IdxObj["deducttotal"] = _IdxObj.GetValue<decimal>("deducttotal") + _Market - _OldMarket ;

            // Tax is recomputed here because its base depends on the marketdiscounttotal1 just
            // written.
            OnTaxRateChanged(Idx, lstDetail, lstIdx);

            _IsChanged = true;
        }

        /// <summary>
        /// A value outside 0–100 cancels the cell edit. For a valid value on a zero-price row,
        /// nothing else changes. Otherwise the owning grid's DataSource is the detail list and
        /// Grid.SaveData is the header list. After the recalculation, the edited row is written
        /// back to Grid2 and the header grid is refreshed.
        /// </summary>
        internal void OnMarketDiscount1Change(object sender, ColumnChangeEventArgs e)
        {
            if (UIUtils.CheckAlert((e.RowData as IHashObject).GetValue<decimal>(e.Column.DataField) > 100
                || (e.RowData as IHashObject).GetValue<decimal>(e.Column.DataField) < 0
                , string.Format("{0}有效范围 0--100 ！", e.Column.Caption)))
            {
                e.Cancel = true;
                return;
            }

            var _Detail = (e.RowData as IHashObject);
            if (_Detail.GetValue<decimal>("price") == 0)
                return;

            IList lstIdx = Form.Grid.SaveData();
            IList lstDetail = e.Column.OwningGrid.DataSource;
            OnMarketDiscountChanged(e.RowIndex, lstDetail, lstIdx);
            
            Form.Grid2.ModifyRowData(e.RowIndex, lstDetail[e.RowIndex], true);
            Form.Grid.Refresh(lstIdx);
        }

        /// <summary>
        /// Same flow as the discount cell, but with no zero-price check, so tax is recomputed for
        /// every row.
        /// </summary>
        internal void OnTaxRateChange(object sender, ColumnChangeEventArgs e)
        {
            if (UIUtils.CheckAlert((e.RowData as IHashObject).GetValue<decimal>(e.Column.DataField) > 100
                || (e.RowData as IHashObject).GetValue<decimal>(e.Column.DataField) < 0
                , string.Format("{0}有效范围 0--100 ！", e.Column.Caption)))
            {
                e.Cancel = true;
                return;
            }

            IList lstIdx = Form.Grid.SaveData();
            IList lstDetail = e.Column.OwningGrid.DataSource;
            OnTaxRateChanged(e.RowIndex, lstDetail, lstIdx);

            Form.Grid2.ModifyRowData(e.RowIndex, lstDetail[e.RowIndex], true);
            Form.Grid.Refresh(lstIdx);
        }

        /// <summary>
        /// Blocks editing on rows that are null or empty.
        /// </summary>
        internal void OnGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.RowData == null || (e.RowData as IHashObject).Count == 0)
                e.Cancel = true;
        }

        internal void OnSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Deleting a row is always cancelled.
            e.Cancel = true;
        }

        #endregion

        #region 私有函数

        /// <summary>
        /// Starts empty, so the first non-empty supplier counts as a change and clears BCtype.
        /// Choosing an empty supplier first clears nothing.
        /// </summary>
        private string _OldBtypeId = "";

        #endregion

        #region 自动生成

        public AdjustShopDeductRateAction(AdjustShopDeductRateForm form)
            : base(form) { }
        public AdjustShopDeductRateAction() { }

        protected override AdjustShopDeductRateForm CreateForm()
        {
            return GamlReader.LoadForm<AdjustShopDeductRateForm>("BillCenter/AdjustShopDeductRate.gaml");
        }
        #endregion
    }
}
