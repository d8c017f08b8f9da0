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

namespace CarpaClient.Account 
{
    /// <summary>
    /// 到期回款分析明细
    /// </summary>
    public class DwHkFxLineForm : Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.Label repLabel;
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// Binds the due receivable analysis list and wires sorting, filtering and drill-down.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repLabel = this.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The four numbered buttons map by order to sort, filter, doShowHk and detail.
            // Renaming them in the layout changes which handler each one gets.
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button @__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button @__button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button @__button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            // The cast requires a DwHkFxLineAction; a mismatched action throws here.
            DwHkFxLineAction action = ((DwHkFxLineAction)(this.Action));
            // Double-clicking a row drills down the same way as the fourth button.
            this.grid.RowDoubleClick+=action.doShowDetail;
            this.grid.RowMouseEnter+=action.doRowMouseEnter;
            @__button1.Click+=action.doSort;
            @__button2.Click+=action.doFilter;
            @__button3.Click+=action.doShowHk;
            @__button4.Click+=action.doShowDetail;
        }
        #endregion

    }
}
