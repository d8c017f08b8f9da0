/*
 * Binds a price tracking edit form's controls to fields: five hidden fields, a panel, three type
 * selectors, a unit selector, a currency drop-down and five number editors. It then routes their
 * events to PriceTrackEditAction. Changes to price and discountrate share one handler,
 * onpriceChange, while discountprice, tax and taxprice each have a handler of their own. Unit has
 * both a ButtonClick and a SelectorSelected handler, a ptypeFullName selection goes to doselected,
 * and __button1 goes to doConfirm.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.PriceInfo {
    public class PriceTrackEditForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        /// <summary>
        /// mode, sptypeid, sbtypeid, lx and btypeall are HiddenField controls bound by name. This
        /// method reads none of their values.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField mode;
        internal Galbenia.Windows.Controls.HiddenField sptypeid;
        internal Galbenia.Windows.Controls.HiddenField sbtypeid;
        internal Galbenia.Windows.Controls.HiddenField lx;
        internal Galbenia.Windows.Controls.HiddenField btypeall;
        internal Galbenia.Windows.Controls.HPanel StypePanel;
        /// <summary>
        /// stypeFullName, btypeFullName and ptypeFullName are XWSelectorEdit. Only ptypeFullName
        /// gets a selection handler below.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        /// <summary>
        /// Unit is a plain SelectorEdit, not an XWSelectorEdit like the three type selectors above
        /// it.
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit Unit;
        /// <summary>
        /// accurrency is a DropDownEdit, and no handler is attached to it in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit accurrency;
        /// <summary>
        /// The five NumberEdit fields from price to taxprice all have their Change events
        /// subscribed below.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit price;
        internal Galbenia.Windows.Controls.NumberEdit discountrate;
        internal Galbenia.Windows.Controls.NumberEdit discountprice;
        internal Galbenia.Windows.Controls.NumberEdit tax;
        internal Galbenia.Windows.Controls.NumberEdit taxprice;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.mode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mode");
            this.sptypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("sptypeid");
            this.sbtypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("sbtypeid");
            this.lx = base.GetControl<Galbenia.Windows.Controls.HiddenField>("lx");
            this.btypeall = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeall");
            this.StypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("StypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.Unit = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("Unit");
            this.accurrency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("accurrency");
            this.price = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("price");
            this.discountrate = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("discountrate");
            this.discountprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("discountprice");
            this.tax = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("tax");
            this.taxprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("taxprice");
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast throws InvalidCastException unless Action is a PriceTrackEditAction. It
            // also lets the compiler check every handler name below.
            var action = (PriceTrackEditAction)this.Action;







            // doselected receives SelectorSelectedEventArgs from the ptypeFullName selector.
            this.ptypeFullName.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doselected);
            // Unit's button click (doUnitSelect) and Unit's selection (doUnitDataSelectorSelected)
            // are two distinct handlers on the same control.
            this.Unit.ButtonClick += new System.EventHandler(action.doUnitSelect);
            this.Unit.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doUnitDataSelectorSelected);
            this.price.Change += new System.EventHandler(action.onpriceChange);
            this.discountrate.Change += new System.EventHandler(action.onpriceChange);
            // discountprice, tax and taxprice each map to a separate handler, distinct from
            // onpriceChange.
            this.discountprice.Change += new System.EventHandler(action.ondiscountpriceChange);
            this.tax.Change += new System.EventHandler(action.ontaxchange);
            this.taxprice.Change += new System.EventHandler(action.ontaxpricechange);
            // __button1's click goes to doConfirm. It is the only button on this form that gets a
            // handler here.
            __button1.Click += new System.EventHandler(action.doConfirm);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
