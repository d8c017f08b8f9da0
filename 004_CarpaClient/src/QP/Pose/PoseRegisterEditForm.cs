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

namespace CarpaClient.QP.Pose 
{
    /// <summary>
    /// 人员编辑表单
    /// </summary>
    public class PoseRegisterEditForm : Form 
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.HiddenField Posid;
        internal Galbenia.Windows.Controls.HiddenField UserCode;
        internal Galbenia.Windows.Controls.TextEdit PosUserCode;
        internal Galbenia.Windows.Controls.TextEdit PosFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeid;
        internal Galbenia.Windows.Controls.XWSelectorEdit btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit etype;
        internal Galbenia.Windows.Controls.PasswordEdit NewPassWord;
        internal Galbenia.Windows.Controls.PasswordEdit RepPassWord;
        internal Galbenia.Windows.Controls.CheckBox IsKeySet;
        internal Galbenia.Windows.Controls.CheckBox IsQuartersStock;
        internal Galbenia.Windows.Controls.RadioButton RbIsPassCheck;
        internal Galbenia.Windows.Controls.RadioButton RbIsticketcount;
        internal Galbenia.Windows.Controls.MemoEdit edComment;
        internal Galbenia.Windows.Controls.Button btnOk;
        internal Galbenia.Windows.Controls.HSpacer hsp;

        /// <summary>
        /// Binds the operator edit controls and attaches the two handlers this dialog has.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The hidden fields keep the record identity while the visible fields are edited.
            this.Posid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Posid");
            this.UserCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserCode");
            this.PosUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("PosUserCode");
            this.PosFullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("PosFullName");
            this.stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.ktypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeid");
            this.btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.etype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
            // The new and repeated password boxes are both kept as fields so the action can
            // compare them on confirm.
            this.NewPassWord = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("NewPassWord");
            this.RepPassWord = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("RepPassWord");
            this.IsKeySet = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsKeySet");
            this.IsQuartersStock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsQuartersStock");
            this.RbIsPassCheck = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RbIsPassCheck");
            this.RbIsticketcount = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RbIsticketcount");
            this.edComment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("edComment");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            this.hsp = this.GetControl<Galbenia.Windows.Controls.HSpacer>("hsp");
            // The cast assumes a PoseRegisterEditAction; any other action type throws here.
            PoseRegisterEditAction action = ((PoseRegisterEditAction)(this.Action));
            // Only the ktypeid selector gets a custom button handler. The other selectors are left
            // to their default behaviour.
            ktypeid.ButtonClick += new EventHandler(action.doOpenCardnoSeletor);
            // Confirm is the only path that commits the dialog, so any checks on the inputs must
            // run in doOk.
            btnOk.Click += new EventHandler(action.doOk);
        }
        #endregion

    }
}
