/*
 * Fetches twenty controls by name into internal fields. They are a hidden field, a scheme panel
 * with its grid and buttons, selector edits, date and number edits, drop-downs and two buttons.
 * The method then casts the Action to TEJournalDetailInputAction. Handlers go to the three
 * selectors Stype, TeAtype and Batypeid and to btnOk's click; all other controls are only stored.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MyMath = System.Math;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.Teller
{
    public class TEJournalDetailInputForm : Form
    {
        internal HiddenField IsCash;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit Stype;
        internal XWSelectorEdit TeAtype;
        internal XWSelectorEdit Batypeid;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal DropDownEdit AccountCurrency;
        internal XWSelectorEdit Teller;
        internal XWSelectorEdit accFullName;
        internal NumberEdit txtFrom;
        internal NumberEdit txtTo;
        internal DropDownEdit SourceType;
        internal Button defaultScheme;
        internal Button btnOk;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            this.IsCash = this.GetControl<HiddenField>("IsCash");
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.Stype = this.GetControl<XWSelectorEdit>("Stype");
            this.TeAtype = this.GetControl<XWSelectorEdit>("TeAtype");
            this.Batypeid = this.GetControl<XWSelectorEdit>("Batypeid");
            this.startDate = this.GetControl<DateEdit>("startDate");
            this.endDate = this.GetControl<DateEdit>("endDate");
            this.AccountCurrency = this.GetControl<DropDownEdit>("AccountCurrency");
            this.Teller = this.GetControl<XWSelectorEdit>("Teller");
            this.accFullName = this.GetControl<XWSelectorEdit>("accFullName");
            // txtFrom and txtTo are NumberEdits with no handlers here, so any range check between
            // them cannot happen in this method.
            this.txtFrom = this.GetControl<NumberEdit>("txtFrom");
            this.txtTo = this.GetControl<NumberEdit>("txtTo");
            this.SourceType = this.GetControl<DropDownEdit>("SourceType");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            this.btnOk = this.GetControl<Button>("btnOk");
            TEJournalDetailInputAction act = (TEJournalDetailInputAction)this.Action;
            // Stype gets only a Change handler. TeAtype and Batypeid each get both Change and
            // DataBind, every one going to its own method.
            this.Stype.Change += new EventHandler(act.doStypeChange);
            this.TeAtype.Change += new EventHandler(act.doTeAtypeChange);
            this.TeAtype.DataBind += new EventHandler(act.doTeAtypeDataBind);
            this.Batypeid.Change += new EventHandler(act.doBatypeidChange);
            this.Batypeid.DataBind += new EventHandler(act.doBatypeidDataBind);
            // The confirm click is wired last, after all the selector handlers.
            this.btnOk.Click += new EventHandler(act.doConfirm);
        }
        #endregion

    }
}
