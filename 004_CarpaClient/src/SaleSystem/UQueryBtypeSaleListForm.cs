using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Cascades;
using Carpa.CaseUI;
using Carpa.Data;
using Carpa.Data.Query;
using Carpa.Resolvers;
using Carpa.Resolvers.Binders;
using Carpa.StandardActions;
using Carpa.Utility;
using Carpa.Widgets;
using Carpa.Widgets.ActiveQuery;
using Carpa.Widgets.Data;
using Galbenia.Windows.Extensions;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Sugar;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Controls.HupXml;
using FzDrp.Client;
using Carpa;
using Carpa.Data.Xml;
using Carpa.Xml;
    using Carpa.StandardActions;
    using Carpa.Widgets.ActiveQuery;
    using Carpa.Widgets.Data;
    using Carpa.Data;
    using FzDrp.Client;
    using Carpa.Utility;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// Binds the customer sales list screen; its only event is the statistics button, which goes to
    /// UQueryBtypeSaleListAction.doStat.
    /// </summary>
    public class UQueryBtypeSaleListForm : Form
    {

        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sBtype;
        internal XWGrid grid;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // BranchGroup is bound with no handler so that the action can reach the panel.
            this.BranchGroup  = this.GetControl<HPanel>("BranchGroup");
            this.startdate  = this.GetControl<DateEdit>("startdate");
            this.enddate  = this.GetControl<DateEdit>("enddate");
            this.sBtype  = this.GetControl<XWSelectorEdit>("sBtype");
            // The statistics button has a generated name and is kept local, as it is needed only
            // to wire its click.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Button>("__button1");
            this.grid  = this.GetControl<XWGrid>("grid");
            UQueryBtypeSaleListAction action = (UQueryBtypeSaleListAction) this.Action;
button1.Click += new System.EventHandler(action.doStat);
        }

    }
}
