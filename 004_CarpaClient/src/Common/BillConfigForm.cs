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

namespace CarpaClient.Common 
{
	/// <summary>
	///BillConfigForm 的摘要说明。
	/// </summary>
	public class BillConfigForm : Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.CheckBoxList billType;
        internal Galbenia.Windows.Controls.Button btnOK;

        /// <summary>
        /// Binds the bill type checklist and its confirm button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The checklist is kept as a field so the action can read the checked bill types when
            // confirming.
            this.billType = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            // The cast requires a BillConfigAction; a mismatched action throws here.
            BillConfigAction action = ((BillConfigAction)(this.Action));
            // Confirm is the only handler here, so the selection is applied only when OK is
            // pressed.
            this.btnOK.Click+=action.doConfirm;
        }
        #endregion

    }
}
