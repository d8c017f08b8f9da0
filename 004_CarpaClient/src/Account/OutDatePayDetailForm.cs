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
using CarpaClient.Controls;

namespace CarpaClient.Account 
{
    /// <summary>
    /// 逾期回款明细表单
    /// </summary>
    public class OutDatePayDetailForm : Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.Label repname;
        internal RFGrid grid;
        internal Galbenia.Windows.Controls.ReportAction printGrid;
        internal Galbenia.Windows.Controls.Button btnStop;
        internal Galbenia.Windows.Controls.Button btnQx;

        /// <summary>
        /// Binds the overdue receivable detail controls and wires the row and button actions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repname = this.GetControl<Galbenia.Windows.Controls.Label>("repname");
            this.grid = this.GetControl<RFGrid>("grid");
            this.printGrid = this.GetControl<Galbenia.Windows.Controls.ReportAction>("printGrid");
            // The local buttons are looked up in layout order, which is how the numbered names are
            // assigned to handlers below.
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button @__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.btnStop = this.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            this.btnQx = this.GetControl<Galbenia.Windows.Controls.Button>("btnQx");
            Galbenia.Windows.Controls.Button @__button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button @__button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button @__button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            // The cast requires an OutDatePayDetailAction; a mismatched action throws here.
            OutDatePayDetailAction action = ((OutDatePayDetailAction)(this.Action));
            // Row double-click and the second unnamed button both open the bill through
            // doShowBill.
            this.grid.RowDoubleClick+=action.doShowBill;
            this.grid.RowMouseEnter+=action.doRowMouseEnter;
            @__button1.Click+=action.doInput;
            @__button2.Click+=action.doShowBill;
            // The stop, qx and the three unnamed buttons each map to a separate handler. Swapping
            // the numbered buttons would swap their actions.
            this.btnStop.Click+=action.doStop;
            this.btnQx.Click+=action.doQx;
            @__button3.Click+=action.doLj;
            @__button4.Click+=action.doCq;
            @__button5.Click+=action.doWqx;
        }
        #endregion

    }
}
