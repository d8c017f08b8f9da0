/*
 * Holds the internal control fields of PtypeBuyAnalysisInputForm, each filled in InitializeAction
 * of the other partial part from the control with the same name and null until that runs.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.PtypeBuyAnalysis
{
    public partial class PtypeBuyAnalysisInputForm
    {
        internal Label lblReport;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal VSpacer vstype;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ptypeFullName;
        internal XWSelectorEdit pttypeFullName;
        /// <summary>
        /// Each field name matches its GetControl lookup string, so renaming a field here does not
        /// change which control is fetched.
        /// </summary>
        internal CheckBox rk;
        internal CheckBox th;
        internal CheckBox hh;
        internal CheckBox dj;
        internal Button defaultScheme;
        internal Button btnOk;
    }
}
