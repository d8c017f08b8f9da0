/*
 * Declares the contract a goods bill form implements: a settable BillModified flag, handlers
 * shaped as (sender, args) callbacks for header selectors, grid, pack, price and report events,
 * and plain methods that load, import and save bills. The interface holds no state and fixes no
 * call order; both come from the implementing class.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Carpa;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CarpaClient.vch {
    /// <summary>
    /// Shares several members with IMoneyBill by name and signature, but neither interface inherits
    /// the other, so a class implementing both can satisfy the shared members, such as
    /// BillModified, with one implementation.
    /// </summary>
    public interface IGoodsBill {
        /// <summary>
        /// Both readable and writable, so callers can test the flag and also reset it; the
        /// interface puts no rule on when it changes.
        /// </summary>
        bool BillModified { get; set; }
        void OnFormLoaded();
        void OnGetVchNumber(object sender, EventArgs e);
        void OnBCtypeChange(object sender, EventArgs e);
        void OnEtypeChange(object sender, EventArgs e);
        void OnKtypeChange (object sender,EventArgs e);
        void OnBtypeChange(object sender, EventArgs e);
        void OnOpTypeChange(object sender, EventArgs e);
        void OnPHChange(object sender, EventArgs e);
        void OnRefreshPrice(object sender, EventArgs e);
        void OnTabPageClick(object sender, EventArgs e);
        void OnChangeDisplayMode(object sender, EventArgs e);
        void OnCellRendering(object sender, DataGridCellRenderingEventArgs e);
        void OnGetDataFieldDisplayText(object sender, ColumnGetDisplayTextEventArgs e);
        void OnGridDataFiledChanged(object sender, ColumnChangeEventArgs e);
        void OnGridSelectionChanged(object sender, EventArgs e);
        void OnGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e);
        void OnGridSelectionBeforeChanged(object sender, EventArgs e);
        /// <summary>
        /// The extra int parameter means this method does not match the EventHandler delegate, so
        /// it cannot be subscribed to a standard event directly; the caller must supply the type
        /// value itself.
        /// </summary>
        void OnGridEntryCode(object sender, EventArgs e, int type);
        void OnPriceDiscountDoubleClick(object sender, EventArgs e);
        void OnRowDeleteClick(object sender, RowDeleteColumnClickEventArgs e);
        void OnSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e);
        void OnUnitDoubleClick(object sender, EventArgs e);
        bool GridSelector_SetParams(Carpa.Collections.IHashObject Params);
        /// <summary>
        /// Receives the selection as an IList, whereas the IMoneyBill version of this method takes
        /// a single string.
        /// </summary>
        void GridSelector_ReturnSel(object sender, IList lstTypeIds);
        void OnPackEnterPress(object sender, SelectorEnterPressEventArgs e);
        void OnPackClick(object sender, EventArgs e);
        void OnPackQtyChange(object sender, ColumnChangeEventArgs e);
        void OnPackChange(object sender, ColumnChangeEventArgs e);
        void CS_DlgIn(object sender, EventArgs e);
        void ImportGoods();
        void InputVip();
        void LoadBill();
        void LoadBillFromBtn(int LoadTag);
        void LoadOrder();
        void LoadSourceBill();
        void SaveBill(string strTag);
        void OnPreferentialChange(object sender, EventArgs e);
        void OnShowAccountSubject();
        void OnVchSendMessage();
        void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e);
    }
}
