/*
 * Wires a start screen's navigation buttons to the form's A8StartAction. InitializeAction looks up
 * nine limit_menu_ buttons, the pcNav page control and eighty-five more nav buttons by name, then
 * casts Action and subscribes handlers. The form's Loaded event goes to doFormLoaded. The nine
 * limit_menu_ buttons share DoActiveTab, and all eighty-five other buttons share doShowPage, so
 * each shared handler can tell its buttons apart only by the sender argument. Fourteen of the
 * buttons, plus pcNav, are kept in fields.
 */
namespace CarpaClient.Start {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using Carpa.Collections;
    
    
    /// <summary>
    /// Holds the controls that later code can reach by name; every field stays null until
    /// InitializeAction assigns it.
    /// </summary>
    public class A8StartForm : Form {

        /// <summary>
        /// The nine limit_menu_ fields, from this one through limit_menu_sys, are the only buttons
        /// wired to DoActiveTab. As internal fields they stay reachable by other code in the
        /// assembly after setup.
        /// </summary>
        internal NavButton limit_menu_sale;
        
        internal NavButton limit_menu_buy;
        
        internal NavButton limit_menu_stock;
        
        internal NavButton limit_menu_lend;
        
        internal NavButton limit_menu_repair;
        
        internal NavButton limit_menu_come;
        
        internal NavButton limit_menu_finance;
        
        internal NavButton limit_menu_ac;
        
        internal NavButton limit_menu_sys;
        
        /// <summary>
        /// pcNav is looked up and stored, but none of its events is subscribed here.
        /// </summary>
        internal PageControl pcNav;
        
        /// <summary>
        /// loadsaleorder, loadbuyorder, pushbill, addbill and depbill get the same doShowPage
        /// handler as the numbered buttons. Unlike those, they are kept in fields, so they stay
        /// reachable after InitializeAction returns.
        /// </summary>
        internal NavButton loadsaleorder;
        
        internal NavButton loadbuyorder;
        
        internal NavButton pushbill;
        
        internal NavButton addbill;
        
        internal NavButton depbill;
        
        /// <summary>
        /// Marks the method as non-user code, so the debugger steps over it; this changes nothing
        /// about what the method does at run time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // Every lookup comes before the wiring below. A += on a field that was never assigned
            // would throw NullReferenceException, and each local must be assigned before it is
            // used.
            this.limit_menu_sale = this.GetControl<NavButton>("limit_menu_sale");
            this.limit_menu_buy = this.GetControl<NavButton>("limit_menu_buy");
            this.limit_menu_stock = this.GetControl<NavButton>("limit_menu_stock");
            this.limit_menu_lend = this.GetControl<NavButton>("limit_menu_lend");
            this.limit_menu_repair = this.GetControl<NavButton>("limit_menu_repair");
            this.limit_menu_come = this.GetControl<NavButton>("limit_menu_come");
            this.limit_menu_finance = this.GetControl<NavButton>("limit_menu_finance");
            this.limit_menu_ac = this.GetControl<NavButton>("limit_menu_ac");
            this.limit_menu_sys = this.GetControl<NavButton>("limit_menu_sys");
            // pcNav sits between the menu buttons and the nav buttons in the lookup order; no line
            // below depends on that position.
            this.pcNav = this.GetControl<PageControl>("pcNav");
            // The numbered buttons are locals: once this method returns the form holds no
            // reference to them, and the delegate attached to each is the only tie this code makes
            // to the action.
            NavButton __navButton1 = this.GetControl<NavButton>("__navButton1");
            NavButton __navButton2 = this.GetControl<NavButton>("__navButton2");
            NavButton __navButton3 = this.GetControl<NavButton>("__navButton3");
            // The named buttons are looked up in the same run as the numbered ones. Adding a
            // button therefore means both a lookup here and a matching Click line below, or its
            // clicks reach no handler from this form.
            this.loadsaleorder = this.GetControl<NavButton>("loadsaleorder");
            NavButton __navButton4 = this.GetControl<NavButton>("__navButton4");
            NavButton __navButton5 = this.GetControl<NavButton>("__navButton5");
            NavButton __navButton6 = this.GetControl<NavButton>("__navButton6");
            NavButton __navButton7 = this.GetControl<NavButton>("__navButton7");
            NavButton __navButton8 = this.GetControl<NavButton>("__navButton8");
            NavButton __navButton9 = this.GetControl<NavButton>("__navButton9");
            NavButton __navButton10 = this.GetControl<NavButton>("__navButton10");
            NavButton __navButton11 = this.GetControl<NavButton>("__navButton11");
            // The subscription list below repeats this lookup order exactly. A lookup without a
            // matching Click line shows up as a gap when the two lists are compared.
            this.loadbuyorder = this.GetControl<NavButton>("loadbuyorder");
            NavButton __navButton12 = this.GetControl<NavButton>("__navButton12");
            NavButton __navButton13 = this.GetControl<NavButton>("__navButton13");
            NavButton __navButton14 = this.GetControl<NavButton>("__navButton14");
            NavButton __navButton15 = this.GetControl<NavButton>("__navButton15");
            NavButton __navButton16 = this.GetControl<NavButton>("__navButton16");
            NavButton __navButton17 = this.GetControl<NavButton>("__navButton17");
            NavButton __navButton18 = this.GetControl<NavButton>("__navButton18");
            NavButton __navButton19 = this.GetControl<NavButton>("__navButton19");
            NavButton __navButton20 = this.GetControl<NavButton>("__navButton20");
            NavButton __navButton21 = this.GetControl<NavButton>("__navButton21");
            NavButton __navButton22 = this.GetControl<NavButton>("__navButton22");
            NavButton __navButton23 = this.GetControl<NavButton>("__navButton23");
            NavButton __navButton24 = this.GetControl<NavButton>("__navButton24");
            NavButton __navButton25 = this.GetControl<NavButton>("__navButton25");
            NavButton __navButton26 = this.GetControl<NavButton>("__navButton26");
            NavButton __navButton27 = this.GetControl<NavButton>("__navButton27");
            NavButton __navButton28 = this.GetControl<NavButton>("__navButton28");
            NavButton __navButton29 = this.GetControl<NavButton>("__navButton29");
            NavButton __navButton30 = this.GetControl<NavButton>("__navButton30");
            // The numbers run without gaps from 1 to 80, so a new numbered button takes the next
            // free number both here and in its Click line.
            NavButton __navButton31 = this.GetControl<NavButton>("__navButton31");
            NavButton __navButton32 = this.GetControl<NavButton>("__navButton32");
            NavButton __navButton33 = this.GetControl<NavButton>("__navButton33");
            NavButton __navButton34 = this.GetControl<NavButton>("__navButton34");
            NavButton __navButton35 = this.GetControl<NavButton>("__navButton35");
            NavButton __navButton36 = this.GetControl<NavButton>("__navButton36");
            NavButton __navButton37 = this.GetControl<NavButton>("__navButton37");
            NavButton __navButton38 = this.GetControl<NavButton>("__navButton38");
            NavButton __navButton39 = this.GetControl<NavButton>("__navButton39");
            NavButton __navButton40 = this.GetControl<NavButton>("__navButton40");
            NavButton __navButton41 = this.GetControl<NavButton>("__navButton41");
            NavButton __navButton42 = this.GetControl<NavButton>("__navButton42");
            NavButton __navButton43 = this.GetControl<NavButton>("__navButton43");
            NavButton __navButton44 = this.GetControl<NavButton>("__navButton44");
            NavButton __navButton45 = this.GetControl<NavButton>("__navButton45");
            NavButton __navButton46 = this.GetControl<NavButton>("__navButton46");
            NavButton __navButton47 = this.GetControl<NavButton>("__navButton47");
            NavButton __navButton48 = this.GetControl<NavButton>("__navButton48");
            NavButton __navButton49 = this.GetControl<NavButton>("__navButton49");
            NavButton __navButton50 = this.GetControl<NavButton>("__navButton50");
            NavButton __navButton51 = this.GetControl<NavButton>("__navButton51");
            NavButton __navButton52 = this.GetControl<NavButton>("__navButton52");
            NavButton __navButton53 = this.GetControl<NavButton>("__navButton53");
            NavButton __navButton54 = this.GetControl<NavButton>("__navButton54");
            NavButton __navButton55 = this.GetControl<NavButton>("__navButton55");
            NavButton __navButton56 = this.GetControl<NavButton>("__navButton56");
            // These three named buttons interrupt the numbering between 56 and 57. They get the
            // same doShowPage handler as the numbered buttons on each side.
            this.pushbill = this.GetControl<NavButton>("pushbill");
            this.addbill = this.GetControl<NavButton>("addbill");
            this.depbill = this.GetControl<NavButton>("depbill");
            // Numbering resumes at 57 and runs through 80, all plain locals like the first
            // fifty-six.
            NavButton __navButton57 = this.GetControl<NavButton>("__navButton57");
            NavButton __navButton58 = this.GetControl<NavButton>("__navButton58");
            NavButton __navButton59 = this.GetControl<NavButton>("__navButton59");
            NavButton __navButton60 = this.GetControl<NavButton>("__navButton60");
            NavButton __navButton61 = this.GetControl<NavButton>("__navButton61");
            NavButton __navButton62 = this.GetControl<NavButton>("__navButton62");
            NavButton __navButton63 = this.GetControl<NavButton>("__navButton63");
            NavButton __navButton64 = this.GetControl<NavButton>("__navButton64");
            NavButton __navButton65 = this.GetControl<NavButton>("__navButton65");
            NavButton __navButton66 = this.GetControl<NavButton>("__navButton66");
            NavButton __navButton67 = this.GetControl<NavButton>("__navButton67");
            NavButton __navButton68 = this.GetControl<NavButton>("__navButton68");
            NavButton __navButton69 = this.GetControl<NavButton>("__navButton69");
            NavButton __navButton70 = this.GetControl<NavButton>("__navButton70");
            NavButton __navButton71 = this.GetControl<NavButton>("__navButton71");
            NavButton __navButton72 = this.GetControl<NavButton>("__navButton72");
            NavButton __navButton73 = this.GetControl<NavButton>("__navButton73");
            NavButton __navButton74 = this.GetControl<NavButton>("__navButton74");
            NavButton __navButton75 = this.GetControl<NavButton>("__navButton75");
            NavButton __navButton76 = this.GetControl<NavButton>("__navButton76");
            NavButton __navButton77 = this.GetControl<NavButton>("__navButton77");
            NavButton __navButton78 = this.GetControl<NavButton>("__navButton78");
            NavButton __navButton79 = this.GetControl<NavButton>("__navButton79");
            NavButton __navButton80 = this.GetControl<NavButton>("__navButton80");
            // An explicit cast: if Action is not an A8StartAction, this throws
            // InvalidCastException before any handler is attached, leaving every button unwired.
            A8StartAction A8StartAction1 = ((A8StartAction)(this.Action));
            // doFormLoaded runs only for Loaded raisings that happen after this subscription.
            this.Loaded += new System.EventHandler(A8StartAction1.doFormLoaded);
            // All nine menu buttons share DoActiveTab with the standard (sender, EventArgs)
            // signature. The args are plain EventArgs, so the handler has only sender to tell
            // which menu button was clicked.
            this.limit_menu_sale.Click += new System.EventHandler(A8StartAction1.DoActiveTab);
            this.limit_menu_buy.Click += new System.EventHandler(A8StartAction1.DoActiveTab);
            this.limit_menu_stock.Click += new System.EventHandler(A8StartAction1.DoActiveTab);
            this.limit_menu_lend.Click += new System.EventHandler(A8StartAction1.DoActiveTab);
            this.limit_menu_repair.Click += new System.EventHandler(A8StartAction1.DoActiveTab);
            this.limit_menu_come.Click += new System.EventHandler(A8StartAction1.DoActiveTab);
            this.limit_menu_finance.Click += new System.EventHandler(A8StartAction1.DoActiveTab);
            this.limit_menu_ac.Click += new System.EventHandler(A8StartAction1.DoActiveTab);
            // limit_menu_sys is the last of the nine. A new menu button needs both a field lookup
            // and a line here, or its clicks reach no handler from this form.
            this.limit_menu_sys.Click += new System.EventHandler(A8StartAction1.DoActiveTab);
            // From here on, every remaining button, numbered or named, gets doShowPage:
            // eighty-five subscriptions in all, each a new EventHandler delegate over the same
            // method.
            __navButton1.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton2.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton3.Click += new System.EventHandler(A8StartAction1.doShowPage);
            // loadsaleorder is wired at the same position as its lookup, between buttons 3 and 4.
            this.loadsaleorder.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton4.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton5.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton6.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton7.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton8.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton9.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton10.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton11.Click += new System.EventHandler(A8StartAction1.doShowPage);
            // loadbuyorder likewise keeps its lookup position, between buttons 11 and 12.
            this.loadbuyorder.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton12.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton13.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton14.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton15.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton16.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton17.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton18.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton19.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton20.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton21.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton22.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton23.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton24.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton25.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton26.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton27.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton28.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton29.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton30.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton31.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton32.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton33.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton34.Click += new System.EventHandler(A8StartAction1.doShowPage);
            // Because one handler serves all these buttons, a change to doShowPage affects every
            // one of them at once. A button that needs different behaviour needs its own handler
            // here instead.
            __navButton35.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton36.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton37.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton38.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton39.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton40.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton41.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton42.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton43.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton44.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton45.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton46.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton47.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton48.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton49.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton50.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton51.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton52.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton53.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton54.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton55.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton56.Click += new System.EventHandler(A8StartAction1.doShowPage);
            // pushbill, addbill and depbill follow button 56 here, exactly as in the lookup order.
            this.pushbill.Click += new System.EventHandler(A8StartAction1.doShowPage);
            this.addbill.Click += new System.EventHandler(A8StartAction1.doShowPage);
            this.depbill.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton57.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton58.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton59.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton60.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton61.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton62.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton63.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton64.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton65.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton66.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton67.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton68.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton69.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton70.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton71.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton72.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton73.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton74.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton75.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton76.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton77.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton78.Click += new System.EventHandler(A8StartAction1.doShowPage);
            __navButton79.Click += new System.EventHandler(A8StartAction1.doShowPage);
            // Button 80 closes the list. The method ends with 95 subscriptions: one for Loaded,
            // nine for DoActiveTab and eighty-five for doShowPage.
            __navButton80.Click += new System.EventHandler(A8StartAction1.doShowPage);
        }
    }
}
