/*
 * Loads the filter controls of a stock detail query into internal fields: five hidden fields,
 * start and end dates, a group of radio buttons and check boxes, and a selector edit inside its
 * own panel. Every radio button and check box click goes to a single action handler. Only the
 * confirm button reaches doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    public class StockDetailInputForm : Form
    {
        internal HiddenField ktypeid;
        internal HiddenField showptypeinfo;
        internal HiddenField ktypename;
        internal HiddenField stypeid;
        internal HiddenField typeid;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal RadioButton zmkc;
        internal CheckBox jj;
        internal CheckBox jc;
        internal CheckBox rkqty;
        internal CheckBox ckqty;
        internal RadioButton ycgdhqty;
        internal RadioButton yxsdhqty;
        internal HPanel eTypeHPanel;
        internal XWSelectorEdit seEtype;

        protected override void InitializeAction()
        {
            // The hidden fields get no handlers; they are stored so their values stay reachable
            // through these internal fields after initialization.
            ktypeid = GetControl<HiddenField>("ktypeid");
            showptypeinfo = GetControl<HiddenField>("showptypeinfo");
            ktypename = GetControl<HiddenField>("ktypename");
            stypeid = GetControl<HiddenField>("stypeid");
            typeid = GetControl<HiddenField>("typeid");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            // zmkc, ycgdhqty and yxsdhqty are radio buttons and the other four are check boxes;
            // all seven subscribe to Click below rather than to a checked-changed event.
            zmkc = GetControl<RadioButton>("zmkc");
            jj = GetControl<CheckBox>("jj");
            jc = GetControl<CheckBox>("jc");
            rkqty = GetControl<CheckBox>("rkqty");
            ckqty = GetControl<CheckBox>("ckqty");
            ycgdhqty = GetControl<RadioButton>("ycgdhqty");
            yxsdhqty = GetControl<RadioButton>("yxsdhqty");
            eTypeHPanel = GetControl<HPanel>("eTypeHPanel");
            seEtype = GetControl<XWSelectorEdit>("seEtype");
            Button confirmButton = GetControl<Button>("__button1");
            StockDetailInputAction action = (StockDetailInputAction)Action;
            // All seven option controls share one handler: doChange re-applies the rules between
            // the choices from their checked states.
            zmkc.Click += action.doChange;
            jj.Click += action.doChange;
            jc.Click += action.doChange;
            rkqty.Click += action.doChange;
            ckqty.Click += action.doChange;
            ycgdhqty.Click += action.doChange;
            yxsdhqty.Click += action.doChange;
            // Subscribed after the option handlers, although the order of subscriptions to
            // different controls does not change which handler each click reaches.
            confirmButton.Click += action.doConfirm;
        }
    }
}
