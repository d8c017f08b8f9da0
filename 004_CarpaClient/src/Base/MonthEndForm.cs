/*
 * Backs a month-end dialog: InitializeAction looks up each designer control by name into an
 * internal field, then hands the form's Loaded event, a hotkey, tab changes and the month-end
 * button to MonthEndAction. The controls sit on two tab pages; the first holds rows of labels and
 * spacers plus a date editor, a period spinner and a month-name editor. The fields are internal,
 * so other code in the same assembly can read them once initialization has run.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class MonthEndForm : Form
    {
        internal Label FormLabel;
        internal PageControl pg;
        internal TabPage tpage1;
        internal VPanel Fpanel;
        internal Label NoFlabel1;
        internal VSpacer NoFSpacer1;
        internal Label NoFlabel2;
        internal VSpacer NoFSpacer2;
        internal Label NoFlabel3;
        internal VSpacer NoFSpacer3;
        internal Label NoFlabel4;
        internal VSpacer NoFSpacer4;
        internal Label NoFlabel5;
        internal Label Flabel1;
        internal VSpacer FSpacer1;
        internal Label Flabel2;
        internal VSpacer FSpacer2;
        internal Label Flabel3;
        internal Label notice1;
        internal Label notice2;
        internal VPanel GroupPanel;
        internal Label upEndMonth;
        internal Label thisStartMonth;
        internal GraspDateEdit dateChange;
        internal SpinEdit szPeroid;
        internal GraspTextEdit monthName;
        internal TabPage tpage2;
        internal Label notice;
        internal GraspButton MonthEnd;
        internal GraspCancelButton Canael;

        protected override void InitializeAction()
        {
            // The hotkey is kept only as a local, and the form reaches it again only through the
            // DoClose subscription below.
            var hotkey1 = GetControl<Hotkey>("__hotkey1");
            FormLabel = GetControl<Label>("FormLabel");
            // All lookups run before any subscription below, because attaching a handler through a
            // control field that is still null would throw NullReferenceException.
            pg = GetControl<PageControl>("pg");
            tpage1 = GetControl<TabPage>("tpage1");
            Fpanel = GetControl<VPanel>("Fpanel");
            NoFlabel1 = GetControl<Label>("NoFlabel1");
            NoFSpacer1 = GetControl<VSpacer>("NoFSpacer1");
            NoFlabel2 = GetControl<Label>("NoFlabel2");
            NoFSpacer2 = GetControl<VSpacer>("NoFSpacer2");
            NoFlabel3 = GetControl<Label>("NoFlabel3");
            NoFSpacer3 = GetControl<VSpacer>("NoFSpacer3");
            NoFlabel4 = GetControl<Label>("NoFlabel4");
            NoFSpacer4 = GetControl<VSpacer>("NoFSpacer4");
            NoFlabel5 = GetControl<Label>("NoFlabel5");
            Flabel1 = GetControl<Label>("Flabel1");
            FSpacer1 = GetControl<VSpacer>("FSpacer1");
            Flabel2 = GetControl<Label>("Flabel2");
            FSpacer2 = GetControl<VSpacer>("FSpacer2");
            Flabel3 = GetControl<Label>("Flabel3");
            notice1 = GetControl<Label>("notice1");
            notice2 = GetControl<Label>("notice2");
            GroupPanel = GetControl<VPanel>("GroupPanel");
            upEndMonth = GetControl<Label>("upEndMonth");
            thisStartMonth = GetControl<Label>("thisStartMonth");
            dateChange = GetControl<GraspDateEdit>("dateChange");
            szPeroid = GetControl<SpinEdit>("szPeroid");
            monthName = GetControl<GraspTextEdit>("monthName");
            tpage2 = GetControl<TabPage>("tpage2");
            notice = GetControl<Label>("notice");
            MonthEnd = GetControl<GraspButton>("MonthEnd");
            Canael = GetControl<GraspCancelButton>("Canael");
            // This is a direct cast, so a form whose Action is not a MonthEndAction fails here
            // with InvalidCastException before any event is wired.
            var action = (MonthEndAction)Action;
            this.Loaded += action.FormLoad;
            hotkey1.Execute += action.DoClose;
            // PageChange runs whenever a different tab of pg is selected, for example on a move
            // from tpage1 to tpage2.
            pg.Selected += action.PageChange;
            // Canael gets no handler in this method; only the MonthEnd click reaches OnCloseMonth.
            this.MonthEnd.Click += action.OnCloseMonth;
        }
    }
}
