using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.CarBase.Model.Exp;
using Carpa.Service.Common;
using Galbenia.Windows.Controls; 
using Carpa.CarBase;
using Carpa.CarBase.Model.CarRepair;
using Carpa.CarBase.Model.Cashier;
using Carpa.CarBase.Model.Service;
using Carpa.CarBase.Model.Purchase;
using Carpa.CarBase.Model.Stock;
using Carpa.CarBase.Model.Mobile;
using Carpa.CarBase.Model.Auth;
using Carpa.CarBase.Model.OP;
using Carpa.CarBase.Model;
using Carpa.CarBase.Model.Comp;
using Carpa.CarBase.Model.Task;
using Carpa.CarBase.Model.Insurance;
using Carpa.CarBase.Model.Crm;
using Carpa.CarBase.Model.BaseInfo;
using Carpa.CarBase.Model.Finance;
using Carpa.CarBase.Model.AfterSales;
using Carpa.CarBase.Model.ML;
using Carpa.CarBase.Model.ReportForm;
using Carpa.CarBase.Model.Sprsp;
using Carpa.CarBase.Model.Ny;
using Carpa.CarBase.Model.ReportView;
using Carpa.CarBase.Model.HRMgr;
using Carpa.CarBase.Model.C_oa;
using Carpa.CarBase.Model.Demo;
using Carpa.CarBase.Model.H_oa;
using Carpa.CarBase.Model.ParameterSet;
using Galbenia.Windows.Controls.Extensions;
using Carpa.CarBase.Model.PowerConsumptionAccount;
using Carpa.CarBase.Model.PetrolAccount;
using Carpa.CarBase.Model.Bill;
using Carpa.CarBase.Model.Sms;
using Carpa.CarBase.Model.PosMode;
using Carpa.CarBase.Model.CloudStock;
using Carpa.CarBase.Model.Intranet;
using Carpa.CarBase.Model.System;
using Carpa.CarBase.Model.Mail;
using Carpa.CarBase.Model.Data;
using Carpa.CarBase.Model.Share;
using Carpa.CarBase.Model.Use;
using Carpa.CarBase.Model.Serv.Ser;
using Carpa.CarBase.Model.Ic;
using Carpa.CarBase.Model.XICX;
using Carpa.CarBase.Model.Auth;

namespace CarpaClient.Crm 
{
	/// <summary>
	///ContactManagementForm 的摘要说明。
	/// </summary>
	public class ContactManagementForm:Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.HiddenField queryParam;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button add;

        /// <summary>
        /// Looks up each named control from the loaded layout and wires its events to the action.
        /// The string names must match the control names in the layout exactly, or the lookup
        /// cannot find the control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The hidden query parameter is kept as a field so the action can read and set it
            // between queries.
            this.queryParam = this.GetControl<Galbenia.Windows.Controls.HiddenField>("queryParam");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.add = this.GetControl<Galbenia.Windows.Controls.Button>("add");
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button @__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button @__button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button @__button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            // The cast assumes this form is always paired with a ContactManagementAction; any
            // other action type throws here.
            ContactManagementAction action = ((ContactManagementAction)(this.Action));
            // Double-clicking a row and the first unnamed button both go to doModify, so editing
            // from the grid and from the toolbar takes one path.
            this.grid.RowDoubleClick+=action.doModify;
            // Fires on hover rather than selection, so the handler can run many times while the
            // pointer moves across rows.
            this.grid.RowMouseEnter+=action.doRemand;
            this.@add.Click+=action.doAdd;
            // The unnamed buttons are local only; nothing outside this method can reach them after
            // wiring.
            @__button1.Click+=action.doModify;
            @__button2.Click+=action.doDelete;
            @__button3.Click+=action.doQuery;
            @__button4.Click+=action.doShared;
        }
        #endregion

    }
}
