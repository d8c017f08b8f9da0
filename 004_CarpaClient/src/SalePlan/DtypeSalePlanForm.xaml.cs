/*
 * Internal fields of DtypeSalePlanForm assigned in InitializeAction; btnPrint and printgird are
 * fetched there but get no handler from it.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.SalePlan
{
    public partial class DtypeSalePlanForm
    {
        internal HiddenField timeid;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction printgird;
        internal Button addPlan;
        internal Button planifuse;
    }
}
