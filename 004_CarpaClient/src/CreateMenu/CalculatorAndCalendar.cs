/*
 * Two menu commands that each open one popup, a calculator or a calendar, placed from the host's
 * current size. Each uses a static IsCalcOpen flag on its popup class, so a repeated click while
 * the flag is set opens nothing.
 */
namespace CarpaClient.CreateMenu
{
    class Calculator : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (!CarpaClient.Other.Calculator.IsCalcOpen)
            {
                CarpaClient.Other.Calculator cal = new CarpaClient.Other.Calculator();
                // Offsets are half the host size minus fixed amounts. For example, a 1000 by 800
                // host puts the calculator at 500 - 168.75 = 331.25 and 400 - 150 = 250.
                cal.HorizontalOffset = (System.Windows.Application.Current.Host.Content.ActualWidth / 2) - 168.75;
                cal.VerticalOffset = (System.Windows.Application.Current.Host.Content.ActualHeight / 2) - 150;
                cal.Show();
                CarpaClient.Other.Calculator.IsCalcOpen = true;
            }
        }
    }

    class Calendar : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (!CarpaClient.Other.Calendar.IsCalcOpen)
            {
                CarpaClient.Other.Calendar cal = new CarpaClient.Other.Calendar();
                cal.HorizontalOffset = (System.Windows.Application.Current.Host.Content.ActualWidth / 2) - 385;
                cal.VerticalOffset = (System.Windows.Application.Current.Host.Content.ActualHeight / 2) - 270;
                cal.Show();
                // The flag is set only after Show, so it marks a popup that has actually been
                // shown.
                CarpaClient.Other.Calendar.IsCalcOpen = true;
            }
        }
    }
}
