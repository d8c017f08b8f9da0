/*
 * Holds the controls of a paged MRP operation form; InitializeAction fetches each by name and
 * routes Loading, the menu items, SetParam, Back, Next and Finish to MRPOperationAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using GraspControls;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Other {
    public partial class MRPOperationForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.VBlock FormPanle;
        internal GraspControls.GraspLabel PageTitle;
        internal Galbenia.Windows.Controls.PageControl PageControl;
        internal GraspControls.GraspGrid PreGrid;
        internal GraspControls.GraspGrid BomUpGrid;
        internal GraspControls.GraspGrid BomDownGrid;
        internal GraspControls.GraspGrid ReportGrid;
        internal GraspControls.GraspDropDownEdit PtypeFilter;
        internal GraspControls.GraspGrid AdviseGrid;
        /// <summary>
        /// The first two unnamed menu items share DoSelectVch, and the next two share DoCreateBill,
        /// so each handler serves two items.
        /// </summary>
        internal GraspControls.GraspXWMenuButton SelectVch;
        internal Galbenia.Windows.Controls.PopupMenu SelectVchMenu;
        internal GraspControls.GraspButton SetParam;
        internal GraspControls.GraspXWMenuButton CreateBill;
        internal Galbenia.Windows.Controls.PopupMenu CreateBillMenu;
        /// <summary>
        /// Back, Next and Finish each have one handler; no grid or PtypeFilter event is wired here.
        /// </summary>
        internal GraspControls.GraspButton Back;
        internal GraspControls.GraspButton Next;
        internal GraspControls.GraspButton Finish;
    }
}
