/*
 * Internal fields of SelectMaterialAuditBillForm, assigned in InitializeAction; grid and grid2 are
 * separate grids, and only grid2's multi-select column gets a handler there.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Vch
{
    public partial class SelectMaterialAuditBillForm
    {
        internal HiddenField hdnBillType;
        internal HiddenField IfCostPrice;
        internal HiddenField SelectedItems;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal Button btnQuery;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit dtype;
        internal TextEdit billcode;
        internal XWGrid grid;
        internal XWGrid grid2;
    }
}
