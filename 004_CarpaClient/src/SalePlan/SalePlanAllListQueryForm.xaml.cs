/*
 * Internal fields of SalePlanAllListQueryForm, each assigned in InitializeAction from the control
 * of the same name and null before then.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.SalePlan
{
    public partial class SalePlanAllListQueryForm
    {
        internal Label lbtitle;
        internal VPanel	schemePanel;
		internal DataGrid	SchemeGrid;
		internal Button	saveAsScheme;
		internal Button	delectScheme;
		internal SpeedButton	showScheme;
		internal DropDownEdit	Planlist;
		internal DropDownEdit	status;
		internal Button	defaultScheme;
    }
}
