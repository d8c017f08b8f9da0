/*
 * Declares the contract for a money bill form: a settable BillModified flag, header and grid event
 * handlers, and load, save, message and report methods. Its member set is smaller than
 * IGoodsBill's, with no pack, price, import or order members.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;
using System.Windows.Controls.Primitives;
using CarpaClient.Base;


namespace CarpaClient.vch {
    public interface IMoneyBill {
        bool BillModified { get; set; }
        void OnGetVchNumber(object sender, EventArgs e);
        void OnBCtypeChange(object sender, EventArgs e);
        void OnEtypeChange(object sender, EventArgs e);
        void OnBtypeChange(object sender,EventArgs e);
        void OnTabPageClick(object sender, EventArgs e);
        void OnCellRendering(object sender, DataGridCellRenderingEventArgs e);
        void OnGridDataFiledChanged(object sender, ColumnChangeEventArgs e);
        void OnGridSelectionChanged(object sender, EventArgs e);
        void OnGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e);
        bool GridSelector_SetParams(Carpa.Collections.IHashObject Params);
        /// <summary>
        /// Takes the selected ids as one string rather than a list, so any handling of several ids
        /// is left to the implementer.
        /// </summary>
        void GridSelector_ReturnSel(object sender, string strTypeIds);
        void OnShowAccountSubject();
        void LoadBill();
        void LoadBillFromBtn(int LoadTag);
        void SaveBill(string strTag);
        void OnVchSendMessage();
        void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e);
    }
}
