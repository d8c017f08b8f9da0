using System;

namespace Galbenia.Windows.Controls
{
    public interface IPrintButtonReportInterceptor
    {
        void DoBeforeDropDown(PrintButtonReportInterceptorBeforeDropDownEventArgs e);
    }

    public interface IPrintButtonAfterReportInterceptor
    {
        void DoAfterDropDown(PrintButtonReportInterceptorAfterDropDownEventArgs e);
    }

    public class PrintButtonReportInterceptorBeforeDropDownEventArgs : EventArgs
    {
    }

    public class PrintButtonReportInterceptorAfterDropDownEventArgs : EventArgs
    {
    }
}
