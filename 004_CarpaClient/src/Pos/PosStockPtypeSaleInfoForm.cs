/*
 * Binds a sale-info form's named controls to fields: text labels for the date range and several
 * type names, an RFGrid, and a print spacer. It then sends the single button's click to
 * PosStockPtypeSaleInfoAction.doInput. Apart from that click the form attaches no handlers, so the
 * labels and grid are exposed only through the internal fields.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using System;

namespace CarpaClient.Pos
{
    public class PosStockPtypeSaleInfoForm : global::Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// These TextLabel fields are looked up only; nothing in this form sets or reads their
        /// text.
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel startdate;
        internal global::Galbenia.Windows.Controls.TextLabel enddate;
        internal global::Galbenia.Windows.Controls.TextLabel stypename;
        internal global::Galbenia.Windows.Controls.TextLabel ktypename;
        internal global::Galbenia.Windows.Controls.TextLabel postypename;
        internal global::Galbenia.Windows.Controls.TextLabel ptypename;
        internal global::Galbenia.Windows.Controls.TextLabel ptypecategoryfullname;
        internal global::Galbenia.Windows.Controls.TextLabel btypename;
        internal global::Galbenia.Windows.Controls.TextLabel etypename;
        /// <summary>
        /// grid and printPannel are looked up only; no row, selection or print events are wired in
        /// this form.
        /// </summary>
        internal global::CarpaClient.Controls.RFGrid grid;
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;

        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("startdate");
            this.enddate = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("enddate");
            this.stypename = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("stypename");
            this.ktypename = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("ktypename");
            this.postypename = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("postypename");
            this.ptypename = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("ptypename");
            this.ptypecategoryfullname = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("ptypecategoryfullname");
            this.btypename = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("btypename");
            this.etypename = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("etypename");
            this.grid = base.GetControl<global::CarpaClient.Controls.RFGrid>("grid");
            this.printPannel = base.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            // __button1 is kept as a local, and its Click subscription is the form's only event
            // hookup.
            global::Galbenia.Windows.Controls.Button button = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // Casting base.Action throws InvalidCastException if the form was given another action
            // type.
            PosStockPtypeSaleInfoAction posStockPtypeSaleInfoAction = (PosStockPtypeSaleInfoAction)base.Action;
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)button).Click += new global::System.EventHandler(posStockPtypeSaleInfoAction.doInput);
        }
    }
}
