/*
 * Declares the internal fields of QP_BInteAnsiInputForm; InitializeAction in the other partial
 * part assigns each from the control of the same name, so all are null until it runs.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
    public partial class QP_BInteAnsiInputForm
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit stypeFullName;
        /// <summary>
        /// Each pair is spelled Low and Hight, exactly matching the strings used to fetch them.
        /// </summary>
        internal NumberEdit ARRangeLow;
        internal NumberEdit ARRangeHight;
        internal NumberEdit APRangeLow;
        internal NumberEdit APRangeHight;
        internal NumberEdit KYRangeLow;
        internal NumberEdit KYRangeHight;
        internal DropDownEdit accurrency;
        internal Button defaultScheme;
    }
}
