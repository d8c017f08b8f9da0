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

namespace CarpaClient.Commission 
{
    /// <summary>
    /// 顾问营业录入
    /// </summary>
    public class NewJ_Js_CommissionLineBaseForm : Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.HiddenField TypeField;
        internal Galbenia.Windows.Controls.HiddenField ifLine;
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.HPanel HPanel;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        /// <summary>
        /// Binds the controls of the consultant business entry list and hooks them to its action.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The hidden fields are kept as fields so the action can read them when it filters or
            // opens detail.
            this.TypeField = this.GetControl<Galbenia.Windows.Controls.HiddenField>("TypeField");
            this.ifLine = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ifLine");
            this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button @__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button @__button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The cast requires the form's action to be a NewJ_Js_CommissionLineBaseAction; a
            // mismatched action throws here.
            NewJ_Js_CommissionLineBaseAction action = ((NewJ_Js_CommissionLineBaseAction)(this.Action));
            // Row double-click and the third button share doShowDetail, so both open the same
            // detail view.
            this.grid.RowDoubleClick+=action.doShowDetail;
            // Runs on every row the pointer enters, not only on the selected row.
            this.grid.RowMouseEnter+=action.RowMouseEnter;
            // The unnamed buttons are wired here and not kept as fields.
            @__button1.Click+=action.doInput;
            @__button2.Click+=action.doShowDist;
            @__button3.Click+=action.doShowDetail;
        }
        #endregion

    }
}
