#pragma warning disable 1591

namespace CarpaClient.Start {
    
    using System;
    using System.Windows;
    using Galbenia.Windows.Controls;
    using SelneFen.Start;

    /// <summary>
    /// Adds to the base Form only the InitializeAction override; the fields below hold the default
    /// null until that method assigns them.
    /// </summary>
    public class V3StartForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// limit_menu_sale 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton limit_menu_sale;
        
        /// <summary>
        /// limit_menu_buy 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton limit_menu_buy;
        
        /// <summary>
        /// limit_menu_stock 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton limit_menu_stock;
        
        /// <summary>
        /// limit_menu_lend 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton limit_menu_lend;
        
        /// <summary>
        /// limit_menu_repair 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton limit_menu_repair;
        
        /// <summary>
        /// limit_menu_come 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton limit_menu_come;
        
        /// <summary>
        /// limit_menu_finance 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton limit_menu_finance;
        
        /// <summary>
        /// limit_menu_ac 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton limit_menu_ac;
        
        /// <summary>
        /// limit_menu_sys 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton limit_menu_sys;
        
        /// <summary>
        /// pcNav 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.PageControl pcNav;
        
        /// <summary>
        /// loadsaleorder 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton loadsaleorder;
        
        /// <summary>
        /// loadbuyorder 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton loadbuyorder;
        
        /// <summary>
        /// pushbill 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton pushbill;
        
        /// <summary>
        /// addbill 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton addbill;
        
        /// <summary>
        /// depbill 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.NavButton depbill;

        /// <summary>
        /// The attribute makes debuggers treat the method as non-user code and step over it. The
        /// method works in two phases, lookups then handler binding, and each string passed to
        /// GetControl must match the control's name as the base form knows it. Renaming a control
        /// on one side only breaks its lookup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // The nine limit_menu buttons are fetched in the same order in which they are later
            // bound to DoActiveTab.
            this.limit_menu_sale = base.GetControl<Galbenia.Windows.Controls.NavButton>("limit_menu_sale");
            this.limit_menu_buy = base.GetControl<Galbenia.Windows.Controls.NavButton>("limit_menu_buy");
            this.limit_menu_stock = base.GetControl<Galbenia.Windows.Controls.NavButton>("limit_menu_stock");
            this.limit_menu_lend = base.GetControl<Galbenia.Windows.Controls.NavButton>("limit_menu_lend");
            this.limit_menu_repair = base.GetControl<Galbenia.Windows.Controls.NavButton>("limit_menu_repair");
            this.limit_menu_come = base.GetControl<Galbenia.Windows.Controls.NavButton>("limit_menu_come");
            this.limit_menu_finance = base.GetControl<Galbenia.Windows.Controls.NavButton>("limit_menu_finance");
            this.limit_menu_ac = base.GetControl<Galbenia.Windows.Controls.NavButton>("limit_menu_ac");
            this.limit_menu_sys = base.GetControl<Galbenia.Windows.Controls.NavButton>("limit_menu_sys");
            // pcNav is only stored in its field; no event is attached to it anywhere in this
            // method.
            this.pcNav = base.GetControl<Galbenia.Windows.Controls.PageControl>("pcNav");
            // Numbered buttons go into locals because they are needed only for the handler binding
            // below; once the method returns, the form holds no field for them.
            Galbenia.Windows.Controls.NavButton __navButton1 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton1");
            Galbenia.Windows.Controls.NavButton __navButton2 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton2");
            Galbenia.Windows.Controls.NavButton __navButton3 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton3");
            // Named buttons are fetched in the middle of the numbered ones, in the same order they
            // are bound below. Having a field changes nothing about their clicks: they get the
            // same doShowPage handler as every local.
            this.loadsaleorder = base.GetControl<Galbenia.Windows.Controls.NavButton>("loadsaleorder");
            // __navButton4 through __navButton11 are eight lookups that sit between loadsaleorder
            // and loadbuyorder.
            Galbenia.Windows.Controls.NavButton __navButton4 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton4");
            Galbenia.Windows.Controls.NavButton __navButton5 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton5");
            Galbenia.Windows.Controls.NavButton __navButton6 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton6");
            Galbenia.Windows.Controls.NavButton __navButton7 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton7");
            Galbenia.Windows.Controls.NavButton __navButton8 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton8");
            Galbenia.Windows.Controls.NavButton __navButton9 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton9");
            Galbenia.Windows.Controls.NavButton __navButton10 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton10");
            Galbenia.Windows.Controls.NavButton __navButton11 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton11");
            // loadbuyorder sits between __navButton11 and __navButton12, both in this lookup
            // sequence and in the binding sequence below.
            this.loadbuyorder = base.GetControl<Galbenia.Windows.Controls.NavButton>("loadbuyorder");
            // __navButton12 through __navButton54 form an unbroken run of 43 lookups with no named
            // button among them.
            Galbenia.Windows.Controls.NavButton __navButton12 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton12");
            Galbenia.Windows.Controls.NavButton __navButton13 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton13");
            Galbenia.Windows.Controls.NavButton __navButton14 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton14");
            Galbenia.Windows.Controls.NavButton __navButton15 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton15");
            Galbenia.Windows.Controls.NavButton __navButton16 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton16");
            Galbenia.Windows.Controls.NavButton __navButton17 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton17");
            Galbenia.Windows.Controls.NavButton __navButton18 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton18");
            Galbenia.Windows.Controls.NavButton __navButton19 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton19");
            Galbenia.Windows.Controls.NavButton __navButton20 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton20");
            Galbenia.Windows.Controls.NavButton __navButton21 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton21");
            Galbenia.Windows.Controls.NavButton __navButton22 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton22");
            Galbenia.Windows.Controls.NavButton __navButton23 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton23");
            Galbenia.Windows.Controls.NavButton __navButton24 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton24");
            Galbenia.Windows.Controls.NavButton __navButton25 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton25");
            Galbenia.Windows.Controls.NavButton __navButton26 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton26");
            Galbenia.Windows.Controls.NavButton __navButton27 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton27");
            Galbenia.Windows.Controls.NavButton __navButton28 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton28");
            Galbenia.Windows.Controls.NavButton __navButton29 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton29");
            Galbenia.Windows.Controls.NavButton __navButton30 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton30");
            Galbenia.Windows.Controls.NavButton __navButton31 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton31");
            Galbenia.Windows.Controls.NavButton __navButton32 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton32");
            Galbenia.Windows.Controls.NavButton __navButton33 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton33");
            Galbenia.Windows.Controls.NavButton __navButton34 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton34");
            Galbenia.Windows.Controls.NavButton __navButton35 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton35");
            Galbenia.Windows.Controls.NavButton __navButton36 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton36");
            Galbenia.Windows.Controls.NavButton __navButton37 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton37");
            Galbenia.Windows.Controls.NavButton __navButton38 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton38");
            Galbenia.Windows.Controls.NavButton __navButton39 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton39");
            Galbenia.Windows.Controls.NavButton __navButton40 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton40");
            Galbenia.Windows.Controls.NavButton __navButton41 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton41");
            Galbenia.Windows.Controls.NavButton __navButton42 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton42");
            Galbenia.Windows.Controls.NavButton __navButton43 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton43");
            Galbenia.Windows.Controls.NavButton __navButton44 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton44");
            Galbenia.Windows.Controls.NavButton __navButton45 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton45");
            Galbenia.Windows.Controls.NavButton __navButton46 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton46");
            Galbenia.Windows.Controls.NavButton __navButton47 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton47");
            Galbenia.Windows.Controls.NavButton __navButton48 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton48");
            Galbenia.Windows.Controls.NavButton __navButton49 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton49");
            Galbenia.Windows.Controls.NavButton __navButton50 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton50");
            Galbenia.Windows.Controls.NavButton __navButton51 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton51");
            Galbenia.Windows.Controls.NavButton __navButton52 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton52");
            Galbenia.Windows.Controls.NavButton __navButton53 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton53");
            Galbenia.Windows.Controls.NavButton __navButton54 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton54");
            // These three fields come between __navButton54 and __navButton55. The local numbering
            // skips them, so a local's number is not its position among the doShowPage buttons:
            // for example, __navButton55 is the 60th, after loadsaleorder, loadbuyorder and these
            // three.
            this.pushbill = base.GetControl<Galbenia.Windows.Controls.NavButton>("pushbill");
            this.addbill = base.GetControl<Galbenia.Windows.Controls.NavButton>("addbill");
            this.depbill = base.GetControl<Galbenia.Windows.Controls.NavButton>("depbill");
            // Adding a button takes both a GetControl line in this group and a matching += line
            // below. A lookup with no binding leaves that button without a handler from this
            // method.
            Galbenia.Windows.Controls.NavButton __navButton55 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton55");
            Galbenia.Windows.Controls.NavButton __navButton56 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton56");
            Galbenia.Windows.Controls.NavButton __navButton57 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton57");
            Galbenia.Windows.Controls.NavButton __navButton58 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton58");
            Galbenia.Windows.Controls.NavButton __navButton59 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton59");
            Galbenia.Windows.Controls.NavButton __navButton60 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton60");
            Galbenia.Windows.Controls.NavButton __navButton61 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton61");
            Galbenia.Windows.Controls.NavButton __navButton62 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton62");
            Galbenia.Windows.Controls.NavButton __navButton63 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton63");
            Galbenia.Windows.Controls.NavButton __navButton64 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton64");
            Galbenia.Windows.Controls.NavButton __navButton65 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton65");
            Galbenia.Windows.Controls.NavButton __navButton66 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton66");
            Galbenia.Windows.Controls.NavButton __navButton67 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton67");
            Galbenia.Windows.Controls.NavButton __navButton68 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton68");
            Galbenia.Windows.Controls.NavButton __navButton69 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton69");
            Galbenia.Windows.Controls.NavButton __navButton70 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton70");
            Galbenia.Windows.Controls.NavButton __navButton71 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton71");
            Galbenia.Windows.Controls.NavButton __navButton72 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton72");
            Galbenia.Windows.Controls.NavButton __navButton73 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton73");
            Galbenia.Windows.Controls.NavButton __navButton74 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton74");
            Galbenia.Windows.Controls.NavButton __navButton75 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton75");
            Galbenia.Windows.Controls.NavButton __navButton76 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton76");
            Galbenia.Windows.Controls.NavButton __navButton77 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton77");
            // Last lookup. Every local is definitely assigned from here on, which the compiler
            // requires before the += lines can use it.
            Galbenia.Windows.Controls.NavButton __navButton78 = base.GetControl<Galbenia.Windows.Controls.NavButton>("__navButton78");
            // The explicit cast throws InvalidCastException if Action is of another type, after
            // all lookups but before any handler is attached. A null Action passes the cast and
            // fails with an exception when the first handler delegate is created from it.
            V3StartAction action = ((V3StartAction)(base.Action));
            // Each limit_menu button gets a DoActiveTab delegate bound to the one action instance.
            // Under the EventHandler signature, the sender and event-args arguments are the only
            // per-click inputs that handler can use to tell these nine buttons apart.
            this.limit_menu_sale.Click += new System.EventHandler(action.DoActiveTab);
            this.limit_menu_buy.Click += new System.EventHandler(action.DoActiveTab);
            this.limit_menu_stock.Click += new System.EventHandler(action.DoActiveTab);
            this.limit_menu_lend.Click += new System.EventHandler(action.DoActiveTab);
            this.limit_menu_repair.Click += new System.EventHandler(action.DoActiveTab);
            this.limit_menu_come.Click += new System.EventHandler(action.DoActiveTab);
            this.limit_menu_finance.Click += new System.EventHandler(action.DoActiveTab);
            this.limit_menu_ac.Click += new System.EventHandler(action.DoActiveTab);
            // Last DoActiveTab binding; nothing below uses that handler, so a new limit_menu
            // button needs its own line in this group.
            this.limit_menu_sys.Click += new System.EventHandler(action.DoActiveTab);
            // From here on, every button, named or numbered, gets doShowPage, 83 bindings in all.
            // __navButton1 to __navButton3 are positions 1 to 3, so for them number and position
            // still agree.
            __navButton1.Click += new System.EventHandler(action.doShowPage);
            __navButton2.Click += new System.EventHandler(action.doShowPage);
            __navButton3.Click += new System.EventHandler(action.doShowPage);
            // loadsaleorder is the 4th doShowPage binding and the first named one.
            this.loadsaleorder.Click += new System.EventHandler(action.doShowPage);
            // __navButton4 is the 5th binding. Up to __navButton11, position is number plus one,
            // because loadsaleorder comes first (for example, 11 + 1 = 12).
            __navButton4.Click += new System.EventHandler(action.doShowPage);
            __navButton5.Click += new System.EventHandler(action.doShowPage);
            __navButton6.Click += new System.EventHandler(action.doShowPage);
            __navButton7.Click += new System.EventHandler(action.doShowPage);
            __navButton8.Click += new System.EventHandler(action.doShowPage);
            __navButton9.Click += new System.EventHandler(action.doShowPage);
            __navButton10.Click += new System.EventHandler(action.doShowPage);
            __navButton11.Click += new System.EventHandler(action.doShowPage);
            // loadbuyorder is the 13th binding, right after __navButton11 at 12th.
            this.loadbuyorder.Click += new System.EventHandler(action.doShowPage);
            // __navButton12 is the 14th binding; the offset grows to two after loadbuyorder, so
            // __navButton54 ends this run at 54 + 2 = 56.
            __navButton12.Click += new System.EventHandler(action.doShowPage);
            __navButton13.Click += new System.EventHandler(action.doShowPage);
            __navButton14.Click += new System.EventHandler(action.doShowPage);
            __navButton15.Click += new System.EventHandler(action.doShowPage);
            __navButton16.Click += new System.EventHandler(action.doShowPage);
            __navButton17.Click += new System.EventHandler(action.doShowPage);
            __navButton18.Click += new System.EventHandler(action.doShowPage);
            __navButton19.Click += new System.EventHandler(action.doShowPage);
            __navButton20.Click += new System.EventHandler(action.doShowPage);
            __navButton21.Click += new System.EventHandler(action.doShowPage);
            __navButton22.Click += new System.EventHandler(action.doShowPage);
            __navButton23.Click += new System.EventHandler(action.doShowPage);
            __navButton24.Click += new System.EventHandler(action.doShowPage);
            __navButton25.Click += new System.EventHandler(action.doShowPage);
            __navButton26.Click += new System.EventHandler(action.doShowPage);
            __navButton27.Click += new System.EventHandler(action.doShowPage);
            __navButton28.Click += new System.EventHandler(action.doShowPage);
            __navButton29.Click += new System.EventHandler(action.doShowPage);
            __navButton30.Click += new System.EventHandler(action.doShowPage);
            __navButton31.Click += new System.EventHandler(action.doShowPage);
            __navButton32.Click += new System.EventHandler(action.doShowPage);
            __navButton33.Click += new System.EventHandler(action.doShowPage);
            __navButton34.Click += new System.EventHandler(action.doShowPage);
            __navButton35.Click += new System.EventHandler(action.doShowPage);
            __navButton36.Click += new System.EventHandler(action.doShowPage);
            __navButton37.Click += new System.EventHandler(action.doShowPage);
            __navButton38.Click += new System.EventHandler(action.doShowPage);
            __navButton39.Click += new System.EventHandler(action.doShowPage);
            __navButton40.Click += new System.EventHandler(action.doShowPage);
            __navButton41.Click += new System.EventHandler(action.doShowPage);
            __navButton42.Click += new System.EventHandler(action.doShowPage);
            __navButton43.Click += new System.EventHandler(action.doShowPage);
            __navButton44.Click += new System.EventHandler(action.doShowPage);
            __navButton45.Click += new System.EventHandler(action.doShowPage);
            __navButton46.Click += new System.EventHandler(action.doShowPage);
            __navButton47.Click += new System.EventHandler(action.doShowPage);
            __navButton48.Click += new System.EventHandler(action.doShowPage);
            __navButton49.Click += new System.EventHandler(action.doShowPage);
            __navButton50.Click += new System.EventHandler(action.doShowPage);
            __navButton51.Click += new System.EventHandler(action.doShowPage);
            __navButton52.Click += new System.EventHandler(action.doShowPage);
            __navButton53.Click += new System.EventHandler(action.doShowPage);
            __navButton54.Click += new System.EventHandler(action.doShowPage);
            // pushbill, addbill and depbill are positions 57 to 59. Code elsewhere in the assembly
            // can reach them through their internal fields, but this method binds them exactly
            // like the locals.
            this.pushbill.Click += new System.EventHandler(action.doShowPage);
            this.addbill.Click += new System.EventHandler(action.doShowPage);
            this.depbill.Click += new System.EventHandler(action.doShowPage);
            // __navButton55 is the 60th binding. The offset is now five, one for each named button
            // before it (55 + 5 = 60), so __navButton78 lands at 83.
            __navButton55.Click += new System.EventHandler(action.doShowPage);
            __navButton56.Click += new System.EventHandler(action.doShowPage);
            __navButton57.Click += new System.EventHandler(action.doShowPage);
            __navButton58.Click += new System.EventHandler(action.doShowPage);
            __navButton59.Click += new System.EventHandler(action.doShowPage);
            __navButton60.Click += new System.EventHandler(action.doShowPage);
            __navButton61.Click += new System.EventHandler(action.doShowPage);
            __navButton62.Click += new System.EventHandler(action.doShowPage);
            __navButton63.Click += new System.EventHandler(action.doShowPage);
            __navButton64.Click += new System.EventHandler(action.doShowPage);
            __navButton65.Click += new System.EventHandler(action.doShowPage);
            __navButton66.Click += new System.EventHandler(action.doShowPage);
            __navButton67.Click += new System.EventHandler(action.doShowPage);
            __navButton68.Click += new System.EventHandler(action.doShowPage);
            __navButton69.Click += new System.EventHandler(action.doShowPage);
            __navButton70.Click += new System.EventHandler(action.doShowPage);
            __navButton71.Click += new System.EventHandler(action.doShowPage);
            __navButton72.Click += new System.EventHandler(action.doShowPage);
            __navButton73.Click += new System.EventHandler(action.doShowPage);
            __navButton74.Click += new System.EventHandler(action.doShowPage);
            __navButton75.Click += new System.EventHandler(action.doShowPage);
            __navButton76.Click += new System.EventHandler(action.doShowPage);
            __navButton77.Click += new System.EventHandler(action.doShowPage);
            // Final binding, the 83rd for doShowPage. Because += appends a delegate, each extra
            // call of InitializeAction on the same form adds another subscription, and one click
            // would then run the handler once per call.
            __navButton78.Click += new System.EventHandler(action.doShowPage);
        }
    }
}
#pragma warning restore 1591
