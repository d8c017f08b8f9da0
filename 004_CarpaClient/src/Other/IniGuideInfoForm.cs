/*
 * Fetches the controls of a form holding a PageControl with Back, Next and Finish buttons, then
 * wires them to the guide info action. Besides the buttons, it looks up the account model
 * dropdown, TypeLenGrid, Rgtype, Year, Period, NatureMonth and PeriodGrid. Of these, only Year,
 * Period and NatureMonth get change handlers. The form's Loading and Closing events also go to the
 * action.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class IniGuideInfoForm : Form
    {
        internal VBlock FormPanle;
        internal GraspLabel PageTitle;
        internal PageControl PageControl;
        internal GraspDropDownEdit AccountModel;
        internal GraspGrid TypeLenGrid;
        internal GraspRadioButtonList Rgtype;
        internal GraspSpinEdit Year;
        internal GraspDropDownEdit Period;
        internal CheckBox NatureMonth;
        internal GraspGrid PeriodGrid;
        internal HPanel BottomRightLeft;
        internal GraspButton Back;
        internal GraspButton Next;
        internal GraspButton Finish;
        internal HPanel BottomRightRight;

        protected override void InitializeAction()
        {
            FormPanle = GetControl<VBlock>("FormPanle");
            PageTitle = GetControl<GraspLabel>("PageTitle");
            PageControl = GetControl<PageControl>("PageControl");
            AccountModel = GetControl<GraspDropDownEdit>("AccountModel");
            TypeLenGrid = GetControl<GraspGrid>("TypeLenGrid");
            Rgtype = GetControl<GraspRadioButtonList>("Rgtype");
            Year = GetControl<GraspSpinEdit>("Year");
            Period = GetControl<GraspDropDownEdit>("Period");
            NatureMonth = GetControl<CheckBox>("NatureMonth");
            PeriodGrid = GetControl<GraspGrid>("PeriodGrid");
            BottomRightLeft = GetControl<HPanel>("BottomRightLeft");
            Back = GetControl<GraspButton>("Back");
            Next = GetControl<GraspButton>("Next");
            Finish = GetControl<GraspButton>("Finish");
            BottomRightRight = GetControl<HPanel>("BottomRightRight");
            IniGuideInfoAction action = (IniGuideInfoAction)Action;
            Loading += action.DoLoading;
            // Closing is subscribed through an EventHandler<CancelEventArgs>, so DoClosing
            // receives args whose Cancel flag can hold the form open.
            Closing += new EventHandler<CancelEventArgs>(action.DoClosing);
            Year.Change += action.DoYearChange;
            Period.Change += action.DoPeriodChange;
            NatureMonth.Change += action.DoNatureMonthChange;
            // Back, Next and Finish each map to their own handler; PageControl gets no event in
            // this method.
            Back.Click += action.DoBack;
            Next.Click += action.DoNext;
            Finish.Click += action.DoFinish;
        }

        public IniGuideInfoForm()
        {

        }
    }
}
