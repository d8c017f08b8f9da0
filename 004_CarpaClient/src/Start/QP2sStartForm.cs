/*
 * Wires the start page's navigation controls to QP2sStartAction. InitializeAction looks up 74 nav
 * buttons, two page controls and 14 labels by name. It then casts the form's Action to
 * QP2sStartAction and attaches click handlers. The first eight numbered nav buttons go to
 * DoActiveTab. The other 66 nav buttons, including loadsaleorder and loadbuyorder, and all 14
 * labels go to doShowPage. Only four controls are kept in fields; the rest live in locals used
 * only for their subscriptions. The whole wiring depends on every lookup finishing before the cast
 * and the handler list that follow.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Start
{
    public class QP2sStartForm : Form
    {
        /// <summary>
        /// This page control is kept as a field but gets no handler in this method.
        /// </summary>
        internal PageControl pcNav;
        /// <summary>
        /// This named nav button is kept as a field, unlike the numbered ones, but it is wired to
        /// doShowPage just like its numbered neighbours.
        /// </summary>
        internal NavButton loadsaleorder;
        internal NavButton loadbuyorder;
        /// <summary>
        /// This is the second page control; like pcNav it is stored as a field and has no handler
        /// attached here.
        /// </summary>
        internal PageControl abc;

        /// <summary>
        /// Runs in three fixed steps: fetch every control, cast Action, then subscribe. A control
        /// added to the form needs both a lookup in the first step and a subscription in the last
        /// one before a click on it reaches the action.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
#region CarpaGenCode
#pragma warning disable 219
            {
                // Create the initialization variables
                NavButton __navButton1 = base.GetControl<NavButton>("__navButton1");
                // Buttons 1 to 8 are held only in locals. This method is therefore the only place
                // in this class that can attach their handlers; code elsewhere that needs them
                // would require a field such as pcNav.
                NavButton __navButton2 = base.GetControl<NavButton>("__navButton2");
                NavButton __navButton3 = base.GetControl<NavButton>("__navButton3");
                NavButton __navButton4 = base.GetControl<NavButton>("__navButton4");
                NavButton __navButton5 = base.GetControl<NavButton>("__navButton5");
                NavButton __navButton6 = base.GetControl<NavButton>("__navButton6");
                NavButton __navButton7 = base.GetControl<NavButton>("__navButton7");
                NavButton __navButton8 = base.GetControl<NavButton>("__navButton8");
                // Each lookup is by name and independent of the others, so the order of the
                // lookups doesn't change the result. The only ordering that matters is that each
                // lookup comes before its subscription below.
                this.pcNav = base.GetControl<PageControl>("pcNav");
                // From button 9 on, every nav button found here is later wired to doShowPage
                // instead of DoActiveTab.
                NavButton __navButton9 = base.GetControl<NavButton>("__navButton9");
                NavButton __navButton10 = base.GetControl<NavButton>("__navButton10");
                // Kept as a field so other members of the form can reach it by name; its handler
                // is the same doShowPage that the numbered buttons use.
                this.loadsaleorder = base.GetControl<NavButton>("loadsaleorder");
                NavButton __navButton11 = base.GetControl<NavButton>("__navButton11");
                NavButton __navButton12 = base.GetControl<NavButton>("__navButton12");
                NavButton __navButton13 = base.GetControl<NavButton>("__navButton13");
                NavButton __navButton14 = base.GetControl<NavButton>("__navButton14");
                NavButton __navButton15 = base.GetControl<NavButton>("__navButton15");
                NavButton __navButton16 = base.GetControl<NavButton>("__navButton16");
                NavButton __navButton17 = base.GetControl<NavButton>("__navButton17");
                NavButton __navButton18 = base.GetControl<NavButton>("__navButton18");
                NavButton __navButton19 = base.GetControl<NavButton>("__navButton19");
                NavButton __navButton20 = base.GetControl<NavButton>("__navButton20");
                NavButton __navButton21 = base.GetControl<NavButton>("__navButton21");
                // Like loadsaleorder, it is the only other nav button stored in a field rather
                // than a local.
                this.loadbuyorder = base.GetControl<NavButton>("loadbuyorder");
                NavButton __navButton22 = base.GetControl<NavButton>("__navButton22");
                NavButton __navButton23 = base.GetControl<NavButton>("__navButton23");
                NavButton __navButton24 = base.GetControl<NavButton>("__navButton24");
                NavButton __navButton25 = base.GetControl<NavButton>("__navButton25");
                NavButton __navButton26 = base.GetControl<NavButton>("__navButton26");
                NavButton __navButton27 = base.GetControl<NavButton>("__navButton27");
                NavButton __navButton28 = base.GetControl<NavButton>("__navButton28");
                NavButton __navButton29 = base.GetControl<NavButton>("__navButton29");
                NavButton __navButton30 = base.GetControl<NavButton>("__navButton30");
                NavButton __navButton31 = base.GetControl<NavButton>("__navButton31");
                // The numbered nav buttons run without a gap from 1 to 72. Counting the two named
                // buttons, that makes 74 nav buttons in all.
                NavButton __navButton32 = base.GetControl<NavButton>("__navButton32");
                NavButton __navButton33 = base.GetControl<NavButton>("__navButton33");
                NavButton __navButton34 = base.GetControl<NavButton>("__navButton34");
                NavButton __navButton35 = base.GetControl<NavButton>("__navButton35");
                NavButton __navButton36 = base.GetControl<NavButton>("__navButton36");
                NavButton __navButton37 = base.GetControl<NavButton>("__navButton37");
                NavButton __navButton38 = base.GetControl<NavButton>("__navButton38");
                NavButton __navButton39 = base.GetControl<NavButton>("__navButton39");
                NavButton __navButton40 = base.GetControl<NavButton>("__navButton40");
                NavButton __navButton41 = base.GetControl<NavButton>("__navButton41");
                NavButton __navButton42 = base.GetControl<NavButton>("__navButton42");
                NavButton __navButton43 = base.GetControl<NavButton>("__navButton43");
                NavButton __navButton44 = base.GetControl<NavButton>("__navButton44");
                NavButton __navButton45 = base.GetControl<NavButton>("__navButton45");
                NavButton __navButton46 = base.GetControl<NavButton>("__navButton46");
                NavButton __navButton47 = base.GetControl<NavButton>("__navButton47");
                NavButton __navButton48 = base.GetControl<NavButton>("__navButton48");
                NavButton __navButton49 = base.GetControl<NavButton>("__navButton49");
                NavButton __navButton50 = base.GetControl<NavButton>("__navButton50");
                NavButton __navButton51 = base.GetControl<NavButton>("__navButton51");
                // Removing a lookup here without removing its subscription below leaves the code
                // referring to an undeclared local, so the two must always be changed together.
                NavButton __navButton52 = base.GetControl<NavButton>("__navButton52");
                NavButton __navButton53 = base.GetControl<NavButton>("__navButton53");
                NavButton __navButton54 = base.GetControl<NavButton>("__navButton54");
                NavButton __navButton55 = base.GetControl<NavButton>("__navButton55");
                NavButton __navButton56 = base.GetControl<NavButton>("__navButton56");
                NavButton __navButton57 = base.GetControl<NavButton>("__navButton57");
                NavButton __navButton58 = base.GetControl<NavButton>("__navButton58");
                NavButton __navButton59 = base.GetControl<NavButton>("__navButton59");
                NavButton __navButton60 = base.GetControl<NavButton>("__navButton60");
                NavButton __navButton61 = base.GetControl<NavButton>("__navButton61");
                NavButton __navButton62 = base.GetControl<NavButton>("__navButton62");
                NavButton __navButton63 = base.GetControl<NavButton>("__navButton63");
                NavButton __navButton64 = base.GetControl<NavButton>("__navButton64");
                NavButton __navButton65 = base.GetControl<NavButton>("__navButton65");
                NavButton __navButton66 = base.GetControl<NavButton>("__navButton66");
                NavButton __navButton67 = base.GetControl<NavButton>("__navButton67");
                NavButton __navButton68 = base.GetControl<NavButton>("__navButton68");
                NavButton __navButton69 = base.GetControl<NavButton>("__navButton69");
                NavButton __navButton70 = base.GetControl<NavButton>("__navButton70");
                NavButton __navButton71 = base.GetControl<NavButton>("__navButton71");
                NavButton __navButton72 = base.GetControl<NavButton>("__navButton72");
                // The second page control is looked up after all 72 numbered buttons; its position
                // in the list has no effect on the lookup.
                this.abc = base.GetControl<PageControl>("abc");
                // The 14 labels are fetched like the buttons and are made clickable below, so a
                // click on a label also reaches doShowPage.
                Label __label1 = base.GetControl<Label>("__label1");
                Label __label2 = base.GetControl<Label>("__label2");
                Label __label3 = base.GetControl<Label>("__label3");
                Label __label4 = base.GetControl<Label>("__label4");
                Label __label5 = base.GetControl<Label>("__label5");
                Label __label6 = base.GetControl<Label>("__label6");
                Label __label7 = base.GetControl<Label>("__label7");
                Label __label8 = base.GetControl<Label>("__label8");
                Label __label9 = base.GetControl<Label>("__label9");
                Label __label10 = base.GetControl<Label>("__label10");
                Label __label11 = base.GetControl<Label>("__label11");
                Label __label12 = base.GetControl<Label>("__label12");
                Label __label13 = base.GetControl<Label>("__label13");
                // The last lookup; the cast below runs only after every control has been fetched.
                Label __label14 = base.GetControl<Label>("__label14");

                // Typecast the action to its type.
                QP2sStartAction action = (QP2sStartAction)this.Action;

                // Add Event Handler code.
                __navButton1.Click += new EventHandler(action.DoActiveTab);
                // DoActiveTab serves eight buttons, so whatever it does for a particular button
                // has to come from its arguments or that button's state.
                __navButton2.Click += new EventHandler(action.DoActiveTab);
                __navButton3.Click += new EventHandler(action.DoActiveTab);
                __navButton4.Click += new EventHandler(action.DoActiveTab);
                __navButton5.Click += new EventHandler(action.DoActiveTab);
                __navButton6.Click += new EventHandler(action.DoActiveTab);
                __navButton7.Click += new EventHandler(action.DoActiveTab);
                __navButton8.Click += new EventHandler(action.DoActiveTab);
                // doShowPage is the target for the remaining 66 nav buttons and the 14 labels: 80
                // subscriptions in all, every one of them to this same method.
                __navButton9.Click += new EventHandler(action.doShowPage);
                __navButton10.Click += new EventHandler(action.doShowPage);
                // The named button is subscribed in the same position as its lookup above, between
                // buttons 10 and 11, and gets the same handler.
                this.loadsaleorder.Click += new EventHandler(action.doShowPage);
                __navButton11.Click += new EventHandler(action.doShowPage);
                __navButton12.Click += new EventHandler(action.doShowPage);
                __navButton13.Click += new EventHandler(action.doShowPage);
                __navButton14.Click += new EventHandler(action.doShowPage);
                __navButton15.Click += new EventHandler(action.doShowPage);
                __navButton16.Click += new EventHandler(action.doShowPage);
                __navButton17.Click += new EventHandler(action.doShowPage);
                __navButton18.Click += new EventHandler(action.doShowPage);
                __navButton19.Click += new EventHandler(action.doShowPage);
                __navButton20.Click += new EventHandler(action.doShowPage);
                __navButton21.Click += new EventHandler(action.doShowPage);
                // The second named button, subscribed between buttons 21 and 22, again to
                // doShowPage.
                this.loadbuyorder.Click += new EventHandler(action.doShowPage);
                __navButton22.Click += new EventHandler(action.doShowPage);
                __navButton23.Click += new EventHandler(action.doShowPage);
                __navButton24.Click += new EventHandler(action.doShowPage);
                __navButton25.Click += new EventHandler(action.doShowPage);
                __navButton26.Click += new EventHandler(action.doShowPage);
                __navButton27.Click += new EventHandler(action.doShowPage);
                // Each control appears once in this list. Because += adds a delegate rather than
                // replacing one, a duplicate line would make one click call the handler twice.
                __navButton28.Click += new EventHandler(action.doShowPage);
                __navButton29.Click += new EventHandler(action.doShowPage);
                __navButton30.Click += new EventHandler(action.doShowPage);
                __navButton31.Click += new EventHandler(action.doShowPage);
                __navButton32.Click += new EventHandler(action.doShowPage);
                __navButton33.Click += new EventHandler(action.doShowPage);
                __navButton34.Click += new EventHandler(action.doShowPage);
                __navButton35.Click += new EventHandler(action.doShowPage);
                __navButton36.Click += new EventHandler(action.doShowPage);
                __navButton37.Click += new EventHandler(action.doShowPage);
                __navButton38.Click += new EventHandler(action.doShowPage);
                __navButton39.Click += new EventHandler(action.doShowPage);
                __navButton40.Click += new EventHandler(action.doShowPage);
                __navButton41.Click += new EventHandler(action.doShowPage);
                __navButton42.Click += new EventHandler(action.doShowPage);
                __navButton43.Click += new EventHandler(action.doShowPage);
                __navButton44.Click += new EventHandler(action.doShowPage);
                __navButton45.Click += new EventHandler(action.doShowPage);
                __navButton46.Click += new EventHandler(action.doShowPage);
                __navButton47.Click += new EventHandler(action.doShowPage);
                // A nav button that is looked up above but missing from this list gets no click
                // handler from this method.
                __navButton48.Click += new EventHandler(action.doShowPage);
                __navButton49.Click += new EventHandler(action.doShowPage);
                __navButton50.Click += new EventHandler(action.doShowPage);
                __navButton51.Click += new EventHandler(action.doShowPage);
                __navButton52.Click += new EventHandler(action.doShowPage);
                __navButton53.Click += new EventHandler(action.doShowPage);
                __navButton54.Click += new EventHandler(action.doShowPage);
                __navButton55.Click += new EventHandler(action.doShowPage);
                __navButton56.Click += new EventHandler(action.doShowPage);
                __navButton57.Click += new EventHandler(action.doShowPage);
                __navButton58.Click += new EventHandler(action.doShowPage);
                __navButton59.Click += new EventHandler(action.doShowPage);
                __navButton60.Click += new EventHandler(action.doShowPage);
                __navButton61.Click += new EventHandler(action.doShowPage);
                __navButton62.Click += new EventHandler(action.doShowPage);
                __navButton63.Click += new EventHandler(action.doShowPage);
                __navButton64.Click += new EventHandler(action.doShowPage);
                __navButton65.Click += new EventHandler(action.doShowPage);
                __navButton66.Click += new EventHandler(action.doShowPage);
                __navButton67.Click += new EventHandler(action.doShowPage);
                __navButton68.Click += new EventHandler(action.doShowPage);
                __navButton69.Click += new EventHandler(action.doShowPage);
                __navButton70.Click += new EventHandler(action.doShowPage);
                __navButton71.Click += new EventHandler(action.doShowPage);
                // The last nav button. Numbered buttons 9 through 72 make 64 doShowPage
                // subscriptions, and the two named buttons bring the total to 66.
                __navButton72.Click += new EventHandler(action.doShowPage);
                // Labels raise Click here just like the nav buttons, so a page can be opened from
                // either kind of control through one handler.
                __label1.Click += new EventHandler(action.doShowPage);
                __label2.Click += new EventHandler(action.doShowPage);
                __label3.Click += new EventHandler(action.doShowPage);
                __label4.Click += new EventHandler(action.doShowPage);
                __label5.Click += new EventHandler(action.doShowPage);
                __label6.Click += new EventHandler(action.doShowPage);
                __label7.Click += new EventHandler(action.doShowPage);
                __label8.Click += new EventHandler(action.doShowPage);
                __label9.Click += new EventHandler(action.doShowPage);
                __label10.Click += new EventHandler(action.doShowPage);
                __label11.Click += new EventHandler(action.doShowPage);
                __label12.Click += new EventHandler(action.doShowPage);
                __label13.Click += new EventHandler(action.doShowPage);
                // The last of the 14 label subscriptions, which ends the handler wiring.
                __label14.Click += new EventHandler(action.doShowPage);
            }
#pragma warning restore 219
#endregion

        }
        
    }
}
